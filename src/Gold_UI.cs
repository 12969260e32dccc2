/*
 * Writes the account balance, cut to a whole number, into a TextMesh on each Update call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gold_UI {
    public TextMesh text;
    public Gold_UI(TextMesh textmesh) {
        text = textmesh;
    }

    public void Update() {
        text.text = string.Empty + (int) AccountManager.Instance.Balance;
    }
}
