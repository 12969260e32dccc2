/*
 * Extends a card player with a blackjack bet, scores and status, and writes them into Text
 * elements found under a seat object. SetupUI must run before Reset or any Update method, because
 * the Text fields are only assigned there. Reset returns the player to BETTING with zero bet and
 * scores but leaves IsDealer unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackjackPlayer : CardPlayer
{

	public PlayerStatus CurrentStatus;
	public int CurrentBet;
	public int PrimaryScore;
	public int SecondaryScore;

	public bool IsDealer;

	public GameObject Card1Pos;
	public GameObject Card2Pos;
	public GameObject BetPos;

	Text m_ScoreTxt;
	Text m_BetTxt;
	Text m_StatusTxt;

	Color m_BustColor = new Color (0.99f, 0.34f, 0.19f);
	Color m_WinColor = new Color (0.62f, 0.95f, 0.3f);

	public bool AlternativePos = false;

	public BlackjackPlayer (bool isAi) : base (isAi)
	{
		CurrentBet = 0;
		CurrentStatus = PlayerStatus.BETTING;
		PrimaryScore = 0;
		SecondaryScore = 0;
		AlternativePos = false;
		IsDealer = false;
	}

	public void Reset ()
	{
		CurrentBet = 0;
		CurrentStatus = PlayerStatus.BETTING;
		PrimaryScore = 0;
		SecondaryScore = 0;
		AlternativePos = false;
		UpdateScore ();
		UpdateBet ();
	}

	public void SetupUI (GameObject playerSeat)
	{
		Card1Pos = playerSeat.transform.Find ("Card1Pos").gameObject;
		Card2Pos = playerSeat.transform.Find ("Card2Pos").gameObject;
		BetPos = playerSeat.transform.Find ("BetPos").gameObject;
		m_ScoreTxt = playerSeat.transform.Find ("ScorePanel/Score").GetComponent<Text> ();
		m_BetTxt = playerSeat.transform.Find ("BetTxt").GetComponent<Text> ();
		m_StatusTxt = playerSeat.transform.Find ("StatusTxt").GetComponent<Text> ();
	}

	public void UpdateScore ()
	{
		// With a nonzero SecondaryScore both totals show, e.g. Secondary 7 and Primary 17 give "7
		// or 17". Once Primary passes 21 only the secondary shows, so 13 and 23 give "13".
		m_ScoreTxt.text = (SecondaryScore != 0) ? SecondaryScore + " or " + PrimaryScore : PrimaryScore + "";
		if (PrimaryScore > 21 && SecondaryScore != 0) {
			m_ScoreTxt.text = SecondaryScore + "";
		}
	}

	public void UpdateBet ()
	{
		m_BetTxt.text = CurrentBet + "";
	}

	public void UpdateStatus ()
	{
		// A fully transparent label counts as hidden and is left untouched. Every colour set below
		// has alpha 1, so once a label is shown it keeps updating.
		if (m_StatusTxt.color.a == 0) {
			return;
		}

		string prefix = (IsAi) ? "[AI] " : "[P] ";
		m_StatusTxt.text = prefix + CurrentStatus.ToString ();
		Color c = Color.white;
		if (CurrentStatus == PlayerStatus.BUST) {
			c = m_BustColor;
		} else if (CurrentStatus == PlayerStatus.NATURAL) {
			c = m_WinColor;
		}
		m_StatusTxt.color = c;
	}

	public enum PlayerStatus
	{
		BETTING,
		PLAYING,
        NATURAL,
        STANDING,
		BUST
	}
}
