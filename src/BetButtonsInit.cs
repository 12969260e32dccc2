/*
 * Holds Inspector-assigned references to a bet panel, a clear-bet button and a place-bet button,
 * and returns each through a getter so the pinball game can wire them up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BetButtonsInit : MonoBehaviour
{

    #region VARIABLES

    [SerializeField]
    private BetPanel m_BetPanel;

    [SerializeField]
    private Button m_BetClearButton;

    [SerializeField]
    private Button m_BetButton;

    #endregion
    
    public BetPanel ReturnBetPanel()
    {
        return m_BetPanel;
    }
    
    public Button ReturnClearBetButton()
    {
        return m_BetClearButton;
    }

    public Button ReturnBetButton()
    {
        return m_BetButton;
    }
}
