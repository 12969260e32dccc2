using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Buttons for languages; LanguageSetListener is invoked after a language is applied.
/// </summary>
public class LanguagePanel : MonoBehaviour {

    public delegate void EventSet();

    public EventSet LanguageSetListener;

	void Start () 
    {
        // Buttons are bound by exact object name; a button with any other name gets no action.
        Button[] m_Buttons = GetComponentsInChildren<Button>();
        for(int i=0; i< m_Buttons.Length; i++)
        {
            if(m_Buttons[i].name == "England")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.English));
            }else if(m_Buttons[i].name == "Germany")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.German));
            }else if(m_Buttons[i].name == "Greece")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Greek));
            }else if(m_Buttons[i].name == "Portugese")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Portugese));
            }else if(m_Buttons[i].name == "Swedish")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Swedish));
            }else if(m_Buttons[i].name == "French")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.French));
            }else if(m_Buttons[i].name == "Japanese")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Japanese));
            }else if(m_Buttons[i].name == "Dutch")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Dutch));
            }else if(m_Buttons[i].name == "SouthKorean")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.SouthKorean));
            }else if(m_Buttons[i].name == "Chinese")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Chinese));
            }else if(m_Buttons[i].name == "Russian")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Russian));
            }else if(m_Buttons[i].name == "Italian")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Italian));
            }else if(m_Buttons[i].name == "Spanish")
            {
                SetButtonMethod(m_Buttons[i], () => SetLanguage(LanguageLoader.Language.Spanish));
            }
        }      

        var m_Grid = GetComponentInChildren<GridLayoutGroup>();
        // Scales a grid designed for 1467x825; e.g. at 1467 wide the cell stays 128 wide with 80
        // spacing.
        m_Grid.cellSize = new Vector2(128f * Screen.width / 1467f, 79f * Screen.height / 825f);
        m_Grid.spacing = new Vector2(80f * Screen.width / 1467f, 50f * Screen.height / 825f);
    }

    void SetLanguage(LanguageLoader.Language language)
    {
        LanguageLoader.Instance.SetLanguage(language);
        // Resets the text replacer after the switch so text is redrawn in the new language.
        TextReplacer.Reset();
        if(LanguageSetListener != null)
        {
            LanguageSetListener.Invoke();
        }
    }

    void SetButtonMethod(Button button, UnityEngine.Events.UnityAction action)
    {
        // Clearing first keeps repeated setup from stacking listeners on the same button.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

}
