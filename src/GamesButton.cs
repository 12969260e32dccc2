/*
 * Base for buttons driven by ButtonEvent, which calls these four handlers from its mouse checks.
 */
using UnityEngine;

public abstract class GamesButton : MonoBehaviour
{
    public abstract void OnMouseClicked();
    public abstract void OnMouseRelease();
    public abstract void OnMouseOver();
    public abstract void OnMouseOut();
}
