/*
 * Holds a player's cards and AI flag, and the newest card is the list's last.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardPlayer
{

	public List<Card> PlayerHand;
	public bool IsAi;

	public CardPlayer (bool isAi)
	{
		IsAi = isAi;
		PlayerHand = new List<Card> ();
	}

	public Card GetLastDrawnCard ()
	{
		// Throws on an empty hand.
		return PlayerHand[PlayerHand.Count - 1];
	}

}
