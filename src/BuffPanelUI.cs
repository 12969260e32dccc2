/*
 * Shows the player's stored buffs and their single active buff, and starts the confirmation steps
 * that activate or replace them. InitialisePanel wires the panel toggle, a cancel blocker and one
 * button per stored slot, up to BuffManager.MAX_STORE_NUM. A slot click reads the buff id stored
 * there and takes one of three paths. If a new buff is waiting for a slot, it confirms replacing
 * that slot. If no buff is active, it confirms activating this one. Otherwise it confirms
 * replacing the active buff. BuffIdToConfirm and BuffSlotToBeReplacedIndex are public, so whatever
 * acts on the confirmation can read which buff and slot were chosen.
 */
using UnityEngine;
using UnityEngine.UI;

// ===========================================================================================
// BuffPanelUI
//
// lets the player see and manage existing buffs that they have
//
// ===========================================================================================
public class BuffPanelUI : GameUIPanel
{
    protected static BuffPanelUI s_Instance;
    public GameObject BuffPanelObj;

    private Button[] m_SlotBuffButtons;
    private GameObject[] m_EmptySlotsObjs;
    private GameObject m_ActiveBuffObj;
    private GameObject m_EmptyActiveSlotObj;
    private GameObject m_ReplaceBlockerObj;

    /// <summary>
    /// True while a new buff, set by InitiateBuffSlotReplacement, is waiting for the player to pick
    /// a stored slot to overwrite.
    /// </summary>
    private bool m_Replacing;
    /// <summary>
    /// -1 means no buff is waiting.
    /// </summary>
    public int BuffIdToConfirm;
    public int BuffSlotToBeReplacedIndex;

    public static BuffPanelUI Instance
    {
        get
        {
            if (s_Instance == null) { s_Instance = new BuffPanelUI(); }
            return s_Instance;
        }
    }

    /// <summary>
    /// The panel is switched on while its children are looked up and off again afterwards, so it
    /// starts hidden. Each stored slot is a button "Slot<i>" with its cover "EmptySlot<i>".
    /// </summary>
    public override void InitialisePanel(Transform transform)
    {
        BuffPanelObj = transform.Find("BuffPanel").gameObject;

        BuffPanelObj.SetActive(true);
        SetMethod(transform.Find("BuffsBtn").GetComponent<Button>(), ToggleBuffPanel);

        m_ActiveBuffObj = BuffPanelObj.transform.Find("ActiveBuff").gameObject;
        m_EmptyActiveSlotObj = BuffPanelObj.transform.Find("EmptyActiveSlot").gameObject;

        m_ReplaceBlockerObj = BuffPanelObj.transform.Find("ReplaceBlocker").gameObject;
        m_ReplaceBlockerObj.SetActive(false);
        SetMethod(m_ReplaceBlockerObj.transform.Find("CancelBtn").GetComponent<Button>(), CancelBuffSlotReplacement);

        // The button and cover arrays share the same index, which matches the slot index in
        // BuffManager.StoredBuffArray.
        m_SlotBuffButtons = new Button[BuffManager.MAX_STORE_NUM];
        m_EmptySlotsObjs = new GameObject[BuffManager.MAX_STORE_NUM];
        for (int i = 0; i < BuffManager.MAX_STORE_NUM; i++)
        {
            // Copying i gives each slot's lambda its own index.
            int slotIndex = i;
            m_SlotBuffButtons[i] = BuffPanelObj.transform.Find("Slot" + i).GetComponent<Button>();
            SetMethod(m_SlotBuffButtons[i], () => ActivateBuff(slotIndex));
            m_EmptySlotsObjs[i] = BuffPanelObj.transform.Find("EmptySlot" + i).gameObject;
        }

        BuffPanelObj.SetActive(false);

        m_Replacing = false;
    }

    // set the selected buff as the active buff
    private void ActivateBuff(int slotIndex)
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        int storedBuffId = BuffManager.Instance.StoredBuffArray[slotIndex];
        // An empty slot holds no buff to activate or replace.
        if (storedBuffId == -1) return;
        if (m_Replacing)
        {
            // a new buff is waiting for a stored slot, confirm replacing this one
            BuffSlotToBeReplacedIndex = slotIndex;
            // The new buff is shown with the old buff from this slot. The flag is then cleared so
            // the next slot click acts normally again.
            ShowStoredBuffReplacementConfirmation(BuffIdToConfirm, storedBuffId);

            m_Replacing = false;
        }
        else if (BuffManager.Instance.ActiveBuffId == -1)
        {
            // no active buff yet, confirm activation
            BuffIdToConfirm = storedBuffId;
            // BuffSlotToBeReplacedIndex here records the slot the activated buff comes from.
            BuffSlotToBeReplacedIndex = slotIndex;
            ShowActiveBuffActivationConfirmation(storedBuffId);
        }
        else
        {
            // an active buff exists, confirm replacing it
            InitiateActiveBuffReplacement(storedBuffId);
        }
    }
    private void ShowActiveBuffActivationConfirmation(int buffId)
    {
        ConfirmationPanelUI.Instance.ConfirmationBuffActivation(BuffManager.Instance.BuffList[buffId].Name);
    }
    private void ShowStoredBuffReplacementConfirmation(int newBuffId, int oldBuffId)
    {
        string newName = BuffManager.Instance.BuffList[newBuffId].Name;
        string oldName = BuffManager.Instance.BuffList[oldBuffId].Name;
        ConfirmationPanelUI.Instance.ConfirmationBuffReplacement(newName, oldName, store: true);
        ConfirmationPanelUI.Instance.ToggleConfirmationPanel(true);
    }
    private void CancelBuffSlotReplacement()
    {
        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
        m_Replacing = false;
        BuffIdToConfirm = -1;
        m_ReplaceBlockerObj.SetActive(false);
    }
    private void ShowActiveBuffReplacementConfirmation(int newBuffId, int oldBuffId)
    {
        string newName = BuffManager.Instance.BuffList[newBuffId].Name;
        string oldName = BuffManager.Instance.BuffList[oldBuffId].Name;
        ConfirmationPanelUI.Instance.ConfirmationBuffReplacement(newName, oldName, store: false);
        ConfirmationPanelUI.Instance.ToggleConfirmationPanel(true);
    }
    private void ToggleBuffPanel()
    {
        if (!BuffPanelObj.activeSelf)
        {
            // Opening closes the other top-panel menus first. Closing hands the panel object to
            // the hide animation instead of deactivating it here.
            TopPanelUI.Instance.CloseAllMenus();

            // This branch only runs when the panel is inactive, so this always activates it.
            BuffPanelObj.SetActive(!BuffPanelObj.activeSelf);
            UiAnimationsManager.Instance.AddGrowFromCornerUi(BuffPanelObj.GetComponent<RectTransform>(), true, true, 5.0f);
        }
        else
        {
            UiAnimationsManager.Instance.AddHideToCornerUi(BuffPanelObj.GetComponent<RectTransform>(), true, true, 5.0f, BuffPanelObj);
        }

        AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
    }
    public void InitiateBuffSlotReplacement(int newBuffId)
    {
        m_Replacing = true;
        BuffIdToConfirm = newBuffId;

        // allow for cancel button on buff panel to kick in
        m_ReplaceBlockerObj.SetActive(true);
    }
    public void InitiateActiveBuffReplacement(int newBuffId)
    {
        // show confirmation panel
        m_Replacing = true;
        BuffIdToConfirm = newBuffId;
        ShowActiveBuffReplacementConfirmation(newBuffId, BuffManager.Instance.ActiveBuffId);
        m_Replacing = false;
    }
    public void SetBuffInSlot(int slotIndex, int buffId)
    {
        // Fills the slot's name and description and hides its empty cover. slotIndex must be below
        // MAX_STORE_NUM.
        Transform slotBtn = m_SlotBuffButtons[slotIndex].transform;
        Buff buff = BuffManager.Instance.BuffList[buffId];
        slotBtn.Find("Name").GetComponent<Text>().text = buff.Name;
        slotBtn.Find("Description").GetComponent<Text>().text = buff.Description;
        m_EmptySlotsObjs[slotIndex].SetActive(false);
    }
    public void SetActiveBuff(int buffId)
    {
        Transform slotBtn = m_ActiveBuffObj.transform;
        Buff buff = BuffManager.Instance.BuffList[buffId];
        slotBtn.Find("Name").GetComponent<Text>().text = buff.Name;
        slotBtn.Find("Description").GetComponent<Text>().text = buff.Description;

        m_EmptyActiveSlotObj.SetActive(false);
    }
    public void EmptyBuffSlot(int slotIndex)
    {
        // Only the cover is shown again, and the previous buff's text stays beneath it.
        m_EmptySlotsObjs[slotIndex].SetActive(true);
    }
    public void EmptyActiveSlot()
    {
        m_EmptyActiveSlotObj.SetActive(true);
    }
}
