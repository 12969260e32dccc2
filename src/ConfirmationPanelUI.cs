/*
 * Runs one yes/no dialog shared by selling and buff actions. A caller first sets the message and
 * the pending action with one of the Confirmation setters, then shows the panel with
 * ToggleConfirmationPanel(true). The OK button acts on the stored action type through the audio,
 * game, camera and buff managers, then hides the panel. The No button plays a click, hides the
 * panel and turns camera follow mode off. Buff actions read the slot index and buff id from
 * BuffPanelUI, so those values must be set before OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ConfirmationPanelUI : GameUIPanel
{
	private static ConfirmationPanelUI s_Instance = null;
	
    public static ConfirmationPanelUI Instance
    {
        get
        {
            if(s_Instance == null)
            {
                s_Instance = new ConfirmationPanelUI();
            }
            return s_Instance;
        }
    }
	
	/// <summary>
	/// Decides which action OK performs; the setters below write it and ConfirmationOK reads it.
	/// </summary>
	private enum ConfirmationType
	{
		Selling = 0,
		BuffStore = 1,
		BuffActive = 2,
		BuffActivation = 3,
	}
	
	public GameObject ConfirmationObj;
	/// <summary>
	/// Starts as Selling, the enum's zero value, so pressing OK before any setter has run takes the
	/// selling branch.
	/// </summary>
	private ConfirmationType m_ConfirmationType;
	
	private Button m_ConfirmationOkBtn;
	private Button m_ConfirmationNoBtn;
	
	private TextMeshProUGUI m_ConfirmationTxt;
	
    public override void InitialisePanel(Transform transform)
    {
        ConfirmationObj = transform.Find("ConfirmationPanel").gameObject;
		m_ConfirmationOkBtn = ConfirmationObj.transform.Find("OkBtn").GetComponent<Button>();
		// SetMethod clears existing listeners before adding the new one, so calling
		// InitialisePanel again does not stack handlers.
		SetMethod(m_ConfirmationOkBtn, ConfirmationOK);
		
		m_ConfirmationNoBtn = ConfirmationObj.transform.Find("NoBtn").GetComponent<Button>();
		SetMethod(m_ConfirmationNoBtn, ConfirmationNO);
		
		m_ConfirmationTxt = ConfirmationObj.transform.Find("MainText").GetComponent<TextMeshProUGUI>();
		
		ToggleConfirmationPanel(false);
		
    }
	
	public void ToggleConfirmationPanel(bool on)
	{
		ConfirmationObj.SetActive(on);
	}

	private void ConfirmationOK()
	{
		// There is no default case; for an unlisted value no action runs, but the panel is still
		// hidden below.
		switch(m_ConfirmationType)
		{
			case ConfirmationType.Selling:
				AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_GetMoney);
				// Selling removes the item through InGameManager's context-menu delete and turns
				// camera follow mode off.
				InGameManager.Instance.ContextMenuDelete();
				CameraManager.Instance.FollowModeOn = false;
				break;
			case ConfirmationType.BuffStore:
				AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
				// Replaces the buff in slot BuffSlotToBeReplacedIndex in the manager first, then
				// shows the same id in the matching UI slot.
				BuffManager.Instance.ReplaceStoredBuffs(BuffPanelUI.Instance.BuffSlotToBeReplacedIndex, BuffPanelUI.Instance.BuffIdToConfirm);
				BuffPanelUI.Instance.SetBuffInSlot(BuffPanelUI.Instance.BuffSlotToBeReplacedIndex, BuffPanelUI.Instance.BuffIdToConfirm);
				break;
			case ConfirmationType.BuffActive:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
				// Replaces the active buff in the manager, then shows the new id as the active
				// buff in the UI.
				BuffManager.Instance.ReplaceActiveBuff(BuffPanelUI.Instance.BuffIdToConfirm);
				BuffPanelUI.Instance.SetActiveBuff(BuffPanelUI.Instance.BuffIdToConfirm);
				break;
			case ConfirmationType.BuffActivation:
                AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
				// Moves a stored buff into the active slot: it is activated by id and shown as
				// active, then the stored copy is removed from the manager and its UI slot is
				// emptied, both at BuffSlotToBeReplacedIndex.
				BuffManager.Instance.ActivateBuffByID(BuffPanelUI.Instance.BuffIdToConfirm);
				BuffPanelUI.Instance.SetActiveBuff(BuffPanelUI.Instance.BuffIdToConfirm);
				BuffManager.Instance.RemoveStoredBuff(BuffPanelUI.Instance.BuffSlotToBeReplacedIndex);
				BuffPanelUI.Instance.EmptyBuffSlot(BuffPanelUI.Instance.BuffSlotToBeReplacedIndex);
				break;
		}
		
		
		// The dialog closes after whichever branch ran, including when no case matched.
		ToggleConfirmationPanel(false);
	}
	
	private void ConfirmationNO()
	{	
		AudioManager.Instance.PlayEffect(ResourcesManager.GameAudio.Casino_SFX_Click);
		ToggleConfirmationPanel(false);
		CameraManager.Instance.FollowModeOn = false;
	}
	
	/// <summary>
	/// ContextPanelUI passes an int cast to float here, so the message shows a whole number, for
	/// example "250 chips".
	/// </summary>
	public void ConfirmationSetSellPrice(float price)
	{
		m_ConfirmationTxt.text = "Are you sure you would like to sell this item for " + price + " chips?";
		m_ConfirmationType = ConfirmationType.Selling;
	}
	
	public void ConfirmationBuffActivation(string buffName)
	{
		m_ConfirmationTxt.text = "Are you sure you would like to activate the  \"" + buffName + "\" buff?";
		m_ConfirmationType = ConfirmationType.BuffActivation;
	}
	
	/// <summary>
	/// store selects between replacing a stored slot (true) and replacing the active buff (false);
	/// both cases show the same message.
	/// </summary>
	public void ConfirmationBuffReplacement(string newBuff, string oldBuff, bool store)
	{
		m_ConfirmationTxt.text = "Are you sure you would like to replace \"" + oldBuff + "\" buff with the \"" + newBuff + "\" buff?";
		m_ConfirmationType = store ? ConfirmationType.BuffStore : ConfirmationType.BuffActive;
	}
}
