using UnityEngine;

/// <summary>
/// Shows how a Lotto round went; its close button ends the round and brings back the betting UI.
/// </summary>
public class LottoResultWindow : MonoBehaviour
{
    public TextMesh ResultText;

    private bool m_Finished;

    /// <summary>
    /// The close button calls this on every frame it is held, so only the first call counts.
    /// </summary>
    public void OnFinish()
    {
        if (m_Finished)
        {
            return;
        }
        m_Finished = true;
        Lotto.Instance.ResetGame();
        Destroy(gameObject);
    }
}
