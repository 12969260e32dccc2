/*
 * Makes a modal alert. Awake finds the Title and Text meshes and turns off every ButtonEvent in
 * the scene except the one on its own Close child. OnFinish turns every ButtonEvent back on and
 * destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertWindow : MonoBehaviour
{
    public TextMesh title;
    public TextMesh text;

    private void Awake()
    {
        ButtonEvent ok = transform.Find("Close").gameObject.GetComponent<ButtonEvent>();
        
        title = transform.Find("Title").gameObject.GetComponent<TextMesh>();
        text = transform.Find("Text").gameObject.GetComponent<TextMesh>();

        // The check compares object references, so only the Close button stays clickable while the
        // alert is open.
        foreach (ButtonEvent button in FindObjectsOfType(typeof(ButtonEvent)))
        {
            if (ok == button)
            {
                button.enable = true;
            }
            else
            {
                button.enable = false;
            }
        }
    }

    public void OnFinish()
    {
        // Enable all buttons again
        foreach (ButtonEvent button in FindObjectsOfType(typeof(ButtonEvent)))
        {
            button.enable = true;
        }

        // Delete gameobject
        Destroy(gameObject);
    }
}
