using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base for panels that find their UI children under a parent transform and wire button callbacks.
/// </summary>
public abstract class GameUIPanel 
{
    /// <summary>
    /// Initialise panel
    /// </summary>
    /// <param name="transform">parent transform holding the panel</param>
    public abstract void InitialisePanel(Transform transform);

    /// <summary>
    /// change a button's event
    /// </summary>
    /// <param name="button">button to change</param>
    /// <param name="action">new action</param>
    public void SetMethod(Button button, UnityEngine.Events.UnityAction action)
    {
        // A missing button is skipped silently so panels without that child still initialise.
        if (button == null)
        {
            return;
        }

        // Reset onClick event method
        button.onClick.RemoveAllListeners();
        // Listeners are cleared first, so calling this again rebinds rather than stacking
        // handlers.
        button.onClick.AddListener(action);
    }

    /// <summary>
    /// change toggle's event
    /// </summary>
    /// <param name="button">toggle to change</param>
    /// <param name="action">new action</param>
    public void SetMethod(Toggle button, UnityEngine.Events.UnityAction<bool> action)
    {
        // reset onValueChanged event method
        button.onValueChanged.RemoveAllListeners();
        // Unlike the Button overload there is no null check, so the toggle must exist.
        button.onValueChanged.AddListener(action);
    }
}
