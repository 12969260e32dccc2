/*
 * Gives the back button hover feedback by scaling it up to 80 while the cursor is over it and back
 * to 77 on release or exit; a click itself does nothing.
 */
using UnityEngine;

public class BackButton : GamesButton
{
    public override void OnMouseClicked()
    {        
    }

    public override void OnMouseRelease()
    {
        transform.localScale = new Vector3(77, 77, 76);
    }

    public override void OnMouseOver()
    {
        transform.localScale = new Vector3(80, 80, 79);
    }
    public override void OnMouseOut()
    {
        transform.localScale = new Vector3(1.5f, 1.5f, 1f);
        transform.localScale = new Vector3(77, 77, 76);
    }
}
