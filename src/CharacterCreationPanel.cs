/*
 * Holds inspector references to the character creation controls (clothing previous/next, gender,
 * skin, accept, exit and purchase). Other code binds their click or toggle handlers through
 * SetMethod.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CharacterCreationPanel : MonoBehaviour
{
    public Button HairPrevious;
    public Button HairNext;

    public Button TopsPrevious;
    public Button TopsNext;

    public Button TrouPrevious;
    public Button TrouNext;

    public Button Male;
    public Button Female;

    public Button Special;
    public Button SkinButton;
    public Button Accept;
    public Button Exit;

    public Button Purchase;
    public Text CostText;

    public GameObject SpawnLocation;

    public void SetMethod(Button button, UnityEngine.Events.UnityAction action)
    {
        // A missing button is skipped; otherwise the new action replaces all earlier ones.
        if (button == null)
        {
            return;
        }

        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

    public void SetMethod(Toggle button, UnityAction<bool> action)
    {
        // Same replace-all pattern for a toggle, with its new on/off state passed to the action.
        button.onValueChanged.RemoveAllListeners();
        button.onValueChanged.AddListener(action);
    }
}
