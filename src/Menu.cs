/*
 * Base class for menus: each instance counts itself on Awake, the first to wake becomes the shared
 * current menu, and helpers show or hide it and rebind button or toggle callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public static Menu CurrentMenu;
    public static int MenusLoaded = 0;

    public virtual void Start()
    {
    }

    public virtual void Awake()
    {
        MenusLoaded++;
        // Only the first menu to awaken claims CurrentMenu; later menus leave it unchanged.
        if (CurrentMenu == null)
            CurrentMenu = this;
    }

    public void Show(bool show)
    {
        this.gameObject.SetActive(show);
    }

    //Set a button to perform a method
    public void SetMethod(Button button, UnityEngine.Events.UnityAction action)
    {
        if (button == null)
            return;
        // Clearing listeners first makes repeated calls replace the callback instead of stacking,
        // so a click runs only the latest action.
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

    public void SetMethod(Toggle button, UnityEngine.Events.UnityAction<bool> action)
    {
        button.onValueChanged.RemoveAllListeners();
        button.onValueChanged.AddListener(action);
    }
}
