/*
 * Presents a grid of language buttons. Start binds each child Button, by its object name, to a
 * LanguageLoader.Language value, and scales the grid layout to the screen. Buttons whose names
 * match none of the branches get no listener. A click sets the language on LanguageLoader, resets
 * TextReplacer, then notifies LanguageSetListener if one is assigned.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LanguagePanel : MonoBehaviour {

    public delegate void EventSet();

    /// <summary>
    /// A single public delegate set by other code; assigning it with = replaces any earlier
    /// subscriber.
    /// </summary>
    public EventSet LanguageSetListener;

	void Start () 
    {
        Button[] buttons = GetComponentsInChildren<Button>();
        for(int i=0; i< buttons.Length; i++)
        {
            // Object names must match these strings exactly, including the spelling "Portugese".
            if(buttons[i].name == "England")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.English));
            }else if(buttons[i].name == "Germany")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.German));
            }else if(buttons[i].name == "Greece")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Greek));
            }else if(buttons[i].name == "Portugese")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Portugese));
            }else if(buttons[i].name == "Swedish")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Swedish));
            }else if(buttons[i].name == "French")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.French));
            }else if(buttons[i].name == "Japanese")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Japanese));
            }else if(buttons[i].name == "Dutch")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Dutch));
            }else if(buttons[i].name == "SouthKorean")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.SouthKorean));
            }else if(buttons[i].name == "Chinese")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Chinese));
            }else if(buttons[i].name == "Russian")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Russian));
            }else if(buttons[i].name == "Italian")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Italian));
            }else if(buttons[i].name == "Spanish")
            {
                SetButtonMethod(buttons[i], () => SetLanguage(LanguageLoader.Language.Spanish));
            }
        }      

        var grid = GetComponentInChildren<GridLayoutGroup>();
        // Scaled from a 1467x825 reference. On 1920x1080, the cell is 128*1920/1467 ≈ 167.5 by
        // 79*1080/825 ≈ 103.4.
        grid.cellSize = new Vector2(128f * Screen.width / 1467f, 79f * Screen.height / 825f);
        grid.spacing = new Vector2(80f * Screen.width / 1467f, 50f * Screen.height / 825f);
    }

    void SetLanguage(LanguageLoader.Language language)
    {
        LanguageLoader.Instance.SetLanguage(language);
        // The language is set before TextReplacer is reset and before the listener fires, so both
        // see the new language.
        TextReplacer.Reset();
        if(LanguageSetListener != null)
        {
            LanguageSetListener.Invoke();
        }
    }

    void SetButtonMethod(Button button, UnityEngine.Events.UnityAction action)
    {
        // Removes listeners added from script earlier, so the button fires only this action.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

}
