/*
 * Close button for a lotto result window: a click calls OnFinish on the parent's
 * LottoResultWindow, and hovering enlarges the button from scale 1.5 to 1.6 until release or exit.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LottoResultWindow_Close : GamesButton
{
    public override void OnMouseClicked()
    {
        // Looks only on the direct parent, so the LottoResultWindow must sit there.
        this.gameObject.transform.parent.GetComponent<LottoResultWindow>().OnFinish();
    }

    public override void OnMouseRelease()
    {
        this.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
    }

    public override void OnMouseOver()
    {
        this.transform.localScale = new Vector3(1.6f, 1.6f, 1.0f);
    }

    public override void OnMouseOut()
    {
        this.transform.localScale = new Vector3(1.5f, 1.5f, 1.0f);
    }
}
