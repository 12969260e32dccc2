using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first-launch flow: the language choice, then the tutorial quests one after another. The
/// end of the last quest writes NEW_PLAYER = 1, after which the flow never runs again and daily
/// quests begin.
/// </summary>
public class TutorialManager
{
    private const string NEW_PLAYER = "NEW_PLAYER";
    private const string LANGUAGES_BUTTON = "SettingsMenu/Languages";

    private static TutorialManager s_Instance;

    /// <summary>
    /// Set when an advert or fame task reaches its target.
    /// </summary>
    public bool IsAdQuestDone { get; set; }

    private bool m_Ended;
    private int m_Step = -1;
    private Quest m_CurrentQuest;

    private TutorialManager()
    {
    }

    public static TutorialManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new TutorialManager();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Reads whether the flow has already been completed on this device. Runs after the save
    /// manager has reset NEW_PLAYER for a first launch.
    /// </summary>
    public void InitialiseTutorial()
    {
        m_Ended = PlayerPrefs.GetInt(NEW_PLAYER) == 1;
        m_Step = -1;
        m_CurrentQuest = null;
        IsAdQuestDone = false;
    }

    /// <summary>
    /// Moves to the next tutorial quest once the current one is complete.
    /// </summary>
    public void Update()
    {
        if (m_Ended || m_CurrentQuest == null)
        {
            return;
        }

        if (m_CurrentQuest.CheckAllTaskCompletion())
        {
            StartStep(m_Step + 1);
        }
    }

    public bool IsTutorialEnded()
    {
        return m_Ended;
    }

    /// <summary>
    /// Offers the language choice while the first-launch flow is still running.
    /// </summary>
    public void ShowLanguages()
    {
        if (!m_Ended)
        {
            OpenLanguageCanvas();
        }
    }

    /// <summary>
    /// Starts the first-launch flow: the language choice and the first tutorial quest. Calling it
    /// again while the flow runs only offers the language choice again.
    /// </summary>
    public void ShowLanguagePanel()
    {
        if (m_Ended)
        {
            return;
        }

        OpenLanguageCanvas();
        if (m_Step < 0)
        {
            StartStep(0);
        }
    }

    /// <summary>
    /// A returning player gets no first-launch panel: a language canvas still open is closed.
    /// </summary>
    public void HideWelcomePanel()
    {
        LanguagePanel panel = Object.FindObjectOfType<LanguagePanel>();
        if (panel != null)
        {
            Object.Destroy(panel.transform.root.gameObject);
        }
    }

    /// <summary>
    /// The language canvas is opened the way the settings menu opens it, so it is created once and
    /// closed when a language is picked.
    /// </summary>
    private void OpenLanguageCanvas()
    {
        Transform languagesButton = TopPanelUI.Instance.InGameMenuTransform.Find(LANGUAGES_BUTTON);
        languagesButton.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// Creates the tutorial quest of the step: three customers, gambler level two, one advert,
    /// fame level five. After the last one the flow ends.
    /// </summary>
    private void StartStep(int step)
    {
        m_Step = step;
        switch (step)
        {
            case 0:
                QuestManager.Instance.CreateTutorialCustomerQuest();
                break;
            case 1:
                QuestManager.Instance.CreateTutorialGamblingQuest(Quest.QuestDifficulty.Trivial);
                break;
            case 2:
                QuestManager.Instance.CreateTutorialAdvertQuest();
                break;
            case 3:
                QuestManager.Instance.CreateTutorialFameQuest();
                break;
            default:
                EndTutorial();
                return;
        }

        m_CurrentQuest = QuestManager.Instance.ActiveQuestList[QuestManager.Instance.ActiveQuestList.Count - 1];
    }

    private void EndTutorial()
    {
        m_Ended = true;
        m_CurrentQuest = null;
        PlayerPrefs.SetInt(NEW_PLAYER, 1);
        PlayerPrefs.Save();
    }
}
