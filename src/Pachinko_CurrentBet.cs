/*
 * Plain class that shows the player's bet in the CurrentBet text; Start must run before Update
 * because it sets both fields. Each Update caps a positive bet at Pachinko's GeneralMaxBet and
 * writes the cap back into PlayerMeta. When the bet is zero or less, Update hides the container,
 * although the label text is still refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pachinko_CurrentBet
{
    private GameObject m_CurrentBetContainer;
    private TextMesh m_BetText;

    public void Start()
    {
        m_CurrentBetContainer = Pachinko.Instance.UIContainer.transform.Find("CurrentBet").gameObject;
        m_BetText = m_CurrentBetContainer.GetComponent<TextMesh>();
    }
    
    public void Update()
    {
        if (PlayerMeta.Instance().Bet > 0)
        {
            if (PlayerMeta.Instance().Bet > Pachinko.Instance.GeneralMaxBet)
            {
                PlayerMeta.Instance().Bet = Pachinko.Instance.GeneralMaxBet;
            }

            if (!m_CurrentBetContainer.activeSelf)
            {
                m_CurrentBetContainer.SetActive(true);
            }
        }
        else
        {
            m_CurrentBetContainer.SetActive(false);
        }

        UpdateMoneyValue();
    }

    private void UpdateMoneyValue()
    {
        m_BetText.text = "CurrentBet: " + PlayerMeta.Instance().Bet;
    }
}
