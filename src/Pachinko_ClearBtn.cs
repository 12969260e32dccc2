/*
 * Button that only changes its scale: 74 when pressed, 77 at rest or after release, and 80 on
 * hover, with z one lower in the last two.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pachinko_ClearBtn : GamesButton {

    #region Methods

    /// <summary>
    /// Runs when mouse is clicked down
    /// </summary>
    public override void OnMouseClicked() {
        transform.localScale = new Vector3(74, 74, 74);
    }

    public override void OnMouseRelease() {
        transform.localScale = new Vector3(77, 77, 76);
    }

    public override void OnMouseOver() {
        transform.localScale = new Vector3(80, 80, 79);
    }

    public override void OnMouseOut() {
        transform.localScale = new Vector3(77, 77, 76);
    }
    #endregion Methods
}
