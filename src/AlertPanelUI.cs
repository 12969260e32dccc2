/*
 * Drives the alert panel, which holds a daily quest readout and a scrolling list of messages.
 * InitialisePanel must run first, because it finds every text, bar and scroller this class writes
 * to. Quest methods set the name, the description and a progress fraction that feeds both the
 * percentage text and the fill bar. Message methods add, delete and clear rows in the
 * VellerelScroller. They keep TopPanelUI's alert count in step: adding raises it by one, marking a
 * row seen lowers it by one, and clearing resets it to zero.
 */
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// ===========================================================================================
// AlertPanelUI
//
// Panel containing the daily quest progress and messages
//
// ===========================================================================================
public class AlertPanelUI : GameUIPanel
{
    /// <summary>
    /// Created lazily by Instance on first access, and the same object is returned afterwards.
    /// </summary>
    protected static AlertPanelUI s_Instance;
    public GameObject AlertPanelObj;

    // DAILY QUESTS
    TextMeshProUGUI m_QuestNameTxt;
    TextMeshProUGUI m_QuestDescriptionTxt;
    TextMeshProUGUI m_QuestCompletionPercentageTxt;
     
    GameObject m_CompletionBarObj;
    GameObject m_CompleteObj;

    float m_MaxFillBar;

    // MESSAGES
    EnhancedScroller messagesEnhancedUI;
    VellerelScroller messagesScroller;

    // ========================================
    // DIFFERENT SPRITES FOR MESSAGES
    // ========================================
    Sprite m_NativeButtonSprite;
    Sprite m_DisabledButtonSprite;

    public static AlertPanelUI Instance
    {
        get
        {
            if (s_Instance == null) { s_Instance = new AlertPanelUI(); }
            return s_Instance;
        }
    }

    public override void InitialisePanel(Transform transform)
    {
        // daily quest
        AlertPanelObj = transform.Find("AlertPanel").gameObject;

        m_QuestNameTxt = AlertPanelObj.transform.Find("DailyQuests/QuestName").GetComponent<TextMeshProUGUI>();
        m_QuestDescriptionTxt = AlertPanelObj.transform.Find("DailyQuests/QuestDescription").GetComponent<TextMeshProUGUI>();
        m_QuestCompletionPercentageTxt = AlertPanelObj.transform.Find("DailyQuests/CompletionPercentage").GetComponent<TextMeshProUGUI>();

        // The Complete object's button is wired to AbandonDailyQuest, so pressing it shows the "No
        // Active Daily Quest" text on that same object.
        SetMethod(AlertPanelObj.transform.Find("DailyQuests/Complete").GetComponent<Button>(), AbandonDailyQuest);

        m_CompletionBarObj = AlertPanelObj.transform.Find("DailyQuests/CompletionBar").gameObject;
        m_CompleteObj = AlertPanelObj.transform.Find("DailyQuests/Complete").gameObject;
        // This is the bar's full travel in pixels, scaled to screen width.
        m_MaxFillBar = 0.25671488f * Screen.width;

        // messages 
        messagesEnhancedUI = AlertPanelObj.transform.Find("Messages/MessagesPanel").GetComponent<EnhancedScroller>();
        messagesScroller = new VellerelScroller(messagesEnhancedUI);

        m_NativeButtonSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Small_Native);
        m_DisabledButtonSprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.Square_Greyscale);
    }
    // DAILY QUESTS
    // MODEL WHAT INFORMATION THE VIEW NEEDS TO REFRESH
    public void SetNewDailyQuest(string questName, string questDescription)
    {
        m_QuestNameTxt.text = questName;
        m_QuestDescriptionTxt.text = questDescription;
        // A new quest always starts at 0%, unlike SetDailyQuest, which takes saved progress.
        UpdateDailyQuestProgress(0);
    }
    public void SetDailyQuest(string questName, string questDescription, float progress)
    {
        m_QuestNameTxt.text = questName;
        m_QuestDescriptionTxt.text = questDescription;
        UpdateDailyQuestProgress(progress);
    }

    // MODIFY WHAT INFORMATION THE VIEW NEEDS TO REFRESH
    public void UpdateDailyQuestProgress(float percentage)
    {
        // The percentage is a fraction from 0 to 1, so 0.456 shows as "46%".
        m_QuestCompletionPercentageTxt.text = Mathf.RoundToInt(percentage * 100) + "%";
        SetFillBar(percentage);
    }
    private void AbandonDailyQuest()
    {
        SetCompleteQuestText("No Active Daily Quest");
        ShowCompleteQuest(true);
    }
    public void ShowCompleteQuest(bool on)
    {
        m_CompleteObj.SetActive(on);
    }
    public void SetCompleteQuestText(string text)
    {
        m_CompleteObj.transform.GetComponentInChildren<TextMeshProUGUI>(true).text = text;
    }
    private void SetFillBar(float percentage)
    {
        GameObject fillBarObj = m_CompletionBarObj.transform.Find("FillBar").gameObject;
        // Both offsets move by the same amount, so the fill bar shifts rather than stretches. At
        // 0.5 progress on a 1000-pixel-wide screen it moves by about 128 pixels.
        float addition = m_MaxFillBar * percentage;
        fillBarObj.GetComponent<RectTransform>().offsetMax = new Vector2(addition, 0);
        fillBarObj.GetComponent<RectTransform>().offsetMin = new Vector2(addition, 0);
    }

    // MESSAGES METHODS
    public void AddNewMessage(string message)
    {
        AlertMessageData d = new AlertMessageData();
        d.CellView = Resources.Load<GameObject>("Prefabs/GameUI/MessageItem").GetComponent<AlertMessageUI>();
        d.MessageText = message;
        // Row height scales with screen height.
        d.Size = 0.069421485f * Screen.height;

        messagesScroller.AddItem(d, false);

        // only reload while the panel is visible
        if (AlertPanelObj.activeSelf) { messagesScroller.Reload(); }

        // increment notification
        TopPanelUI.Instance.IncrementAlertNotificationCount(1);
    }

    // DELETE NOTIFICATION
    public void DeleteMessage(GameObject message)
    {
        // if message was not marked as read and will be deleted, decrement notification count            
        if (!((AlertMessageData)message.GetComponent<AlertMessageUI>().Data).Seen)   
		{ SetMessageAsSeen(message); }

        messagesScroller.RemoveItem(message.GetComponent<AlertMessageUI>().Data);
        // The cell's GameObject is destroyed after its data leaves the scroller, and the reload
        // then rebuilds the visible rows.
        UnityEngine.Object.Destroy(message.gameObject);
        messagesScroller.Reload();
    }
    /// <summary>
    /// Rows added while the panel was hidden are shown when it opens.
    /// </summary>
    public void ReloadMessages()
    {
        messagesScroller.Reload();
    }
    public void ClearAllMessages()
    {
        // The alert count is reset to zero no matter how many rows were unread.
        messagesScroller.RemoveAllItems();
        messagesScroller.Reload();

        // reset notification
        TopPanelUI.Instance.SetAlertNotificationCount(0);
    }
    public void ShowMessageState(GameObject message, bool seen)
    {
        // A seen message gets the greyscale sprite and stops taking clicks. An unseen one gets the
        // native sprite and stays clickable.
        message.GetComponent<Image>().sprite = seen ? m_DisabledButtonSprite : m_NativeButtonSprite;
        message.GetComponent<Button>().interactable = !seen;
    }
    public void SetMessageAsSeen(GameObject message)
    {
        // Cells are reused for other rows, so the read state is kept with the row's data.
        ((AlertMessageData)message.GetComponent<AlertMessageUI>().Data).Seen = true;
        // Each call lowers the alert count by one, so callers check Seen first, as DeleteMessage
        // does.
        ShowMessageState(message, true);

        // decrement notification  
        TopPanelUI.Instance.IncrementAlertNotificationCount(-1);
    }
}
