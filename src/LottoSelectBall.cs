using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ball of the choice window: a tap chooses it, a second tap takes it back.
/// </summary>
public class LottoSelectBall : MonoBehaviour
{
    /// <summary>
    /// The ball's number, 1 to 20, as on its sprite "Prefabs/GameUI/Lotto/Lotto_n".
    /// </summary>
    public int type;

    /// <summary>
    /// Whether the player has chosen this ball.
    /// </summary>
    public bool _toggle;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Toggle);
    }

    private void Toggle()
    {
        _toggle = !_toggle;
        // A chosen ball is dimmed so the choice shows.
        GetComponent<Image>().color = _toggle ? Color.gray : Color.white;
    }
}
