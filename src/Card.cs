/*
 * Models one playing card and drives its on-screen UI object. PutCardInGame creates the object and
 * loads the face and back sprites. ShowCard, HideCard, FoldCard and MoveCardTo only start an
 * animation, and UpdateUI must then be called repeatedly to advance it. Flip, move and fold each
 * keep their own flag and timer, so they can overlap.
 */
using UnityEngine;
using UnityEngine.UI;

public class Card
{
	#region Fields

	public Suit CardSuit;
	public Colour CardColour;
	public int CardRank;

	public bool InGame = false;

	GameObject m_CardObj;

	public bool IsRevealed = false;

	Sprite m_CardSprite;
	Sprite m_BackSprite;

	// Flipping variables
	bool m_IsFlipping = false;
	float m_FlipTimer = 0;

	// Folding variables
	bool m_IsFolding = false;
	float m_FoldTimer = 0;

	// Moving variables
	bool m_IsMoving = false;
	float m_MoveTimer = 0;
	Vector3 m_InitPos;
	Vector3 m_MoveOffset;
	Quaternion m_InitRot;

	#endregion

	public Card (Suit suit, int rank)
	{
		CardRank = rank;
		CardSuit = suit;
		CardColour = (suit == Suit.Club || suit == Suit.Spade) ? Colour.Black : Colour.Red;
	}

	/// <summary>
	/// Reads as null whenever the card is out of play, even if an object was assigned through the
	/// setter.
	/// </summary>
	public GameObject CardGameObject
	{
		get
		{
			if (InGame == false)
			{
				return null;
			}
			return m_CardObj;
		}

		set
		{
			m_CardObj = value;
		}
	}

	public void PutCardInGame (Transform parent, bool revealed = true)
	{
		InGame = true;
		m_CardObj = MonoBehaviour.Instantiate (Resources.Load<GameObject> ("Prefabs/GameUI/Cards2D/Card"));
		m_CardObj.name = CardSuit.ToString () + "s_" + CardRank.ToString ();
		m_CardObj.transform.SetParent (parent);

		RectTransform rect = m_CardObj.GetComponent<RectTransform> ();
		rect.offsetMax = Vector3.zero;
		rect.offsetMin = Vector3.zero;
		rect.rotation = Quaternion.identity;
		// Size scales with the screen, about 6.7% of its width and 15.7% of its height.
		rect.sizeDelta = new Vector2 (0.06713287f * Screen.width, 0.15659955f * Screen.height);

		// The face sprite path joins the suit folder and prefix with the rank, e.g. Heart rank 12
		// loads "Prefabs/GameUI/Cards2D/Hearts/h12".
		m_CardSprite = Resources.Load<Sprite> ("Prefabs/GameUI/Cards2D/" + GetSuitString (CardSuit) + CardRank);
		m_BackSprite = ResourcesManager.Instance.GetSprite (ResourcesManager.GameTexture.back1);
		m_CardObj.GetComponent<Image> ().sprite = m_CardSprite;

		IsRevealed = revealed;
		// A face-down card starts with its back sprite, while the face sprite stays loaded for a
		// later ShowCard.
		if (!revealed)
		{
			rect.rotation = Quaternion.Euler (new Vector3 (m_CardObj.transform.eulerAngles.x, 0, m_CardObj.transform.eulerAngles.z));
			m_CardObj.GetComponent<Image> ().sprite = m_BackSprite;
		}
	}

	public void RemoveCardFromGame ()
	{
		InGame = false;
		MonoBehaviour.Destroy (m_CardObj);
		m_CardObj = null;
	}

	public void ShowCard ()
	{
		if (InGame == false) {
			return;
		}

		m_FlipTimer = 0;
		m_IsFlipping = true;
		// IsRevealed changes at once, but the sprite only changes halfway through the animation in
		// UpdateUI.
		IsRevealed = true;
	}

	public void FoldCard()
	{
		if (InGame == false)
		{
			return;
		}

		m_FoldTimer = 0;
		m_IsFolding = true;
	}

	public void HideCard ()
	{
		if (InGame == false)
		{
			return;
		}

		m_FlipTimer = 0;
		m_IsFlipping = true;
		IsRevealed = false;
	}

	/// <summary>
	/// Leaves m_MoveOffset as an earlier call set it, so the card lands at the new anchor plus that
	/// offset (zero if never set).
	/// </summary>
	public void MoveCardTo (GameObject parentPos)
	{
		if (InGame == false)
		{
			return;
		}

		m_IsMoving = true;
		m_CardObj.transform.SetParent (parentPos.transform);
		m_MoveTimer = 0;
		// The start position is read after reparenting, so it is relative to the new parent and
		// the animation begins where the card currently sits.
		m_InitPos = m_CardObj.transform.GetComponent<RectTransform> ().anchoredPosition;
		m_InitRot = m_CardObj.transform.localRotation;
	}

	public void MoveCardTo (GameObject parentPos, Vector3 offset)
	{
		if (InGame == false)
		{
			return;
		}

		m_IsMoving = true;
		m_CardObj.transform.SetParent (parentPos.transform);
		m_MoveTimer = 0;
		m_InitPos = m_CardObj.transform.GetComponent<RectTransform> ().anchoredPosition;
		m_InitRot = m_CardObj.transform.localRotation;
		m_MoveOffset = offset;
	}

	public void UpdateUI ()
	{
		if (m_IsFlipping)
		{
			// Each call advances by a fixed 0.025, so an animation completes after about 40 calls.
			// Clamping to 1 lets the equality checks below end it.
			m_FlipTimer += 25f / 1000f;
			m_FlipTimer = Mathf.Min (m_FlipTimer, 1);

			if (IsRevealed == false)
			{
				// Being flipped over
				m_CardObj.transform.localEulerAngles = Vector3.Lerp (new Vector3(m_CardObj.transform.localEulerAngles.x, 0f, m_CardObj.transform.localEulerAngles.z), new Vector3(m_CardObj.transform.localEulerAngles.x, 180f, m_CardObj.transform.localEulerAngles.z), m_FlipTimer);
			}
			else
			{
				// Being shown
				m_CardObj.transform.localEulerAngles = Vector3.Lerp (new Vector3(m_CardObj.transform.localEulerAngles.x, 180f, m_CardObj.transform.localEulerAngles.z), new Vector3(m_CardObj.transform.localEulerAngles.x, 0f, m_CardObj.transform.localEulerAngles.z), m_FlipTimer);
			}

			// At 0.5 the card is at 90 degrees and edge-on, so the sprite swap is hidden from
			// view.
			if (m_FlipTimer >= 0.5f)
			{
				Sprite targetSprite = (IsRevealed) ? m_CardSprite : m_BackSprite;
				if (m_CardObj.GetComponent<Image> ().sprite != targetSprite)
				{
					m_CardObj.GetComponent<Image> ().sprite = targetSprite;
				}
			}

			if (m_FlipTimer == 1)
			{
				m_IsFlipping = false;
			}
		}

		if (m_IsMoving)
		{
			m_MoveTimer += 25f / 1000f;
			m_MoveTimer = Mathf.Min (m_MoveTimer, 1);
			m_CardObj.transform.GetComponent<RectTransform> ().anchoredPosition = Vector3.Lerp (m_InitPos, Vector3.zero + m_MoveOffset, m_MoveTimer);
			m_CardObj.transform.localRotation = Quaternion.Lerp (m_InitRot, Quaternion.identity, m_MoveTimer);

			if (m_MoveTimer == 1)
			{
				m_IsMoving = false;
			}
		}

		if (m_IsFolding)
		{
			m_FoldTimer += 25f / 1000f;
			m_FoldTimer = Mathf.Min(m_FoldTimer, 1);

			// A fold turns the card about z from 0 to 90 degrees.
			m_CardObj.transform.localEulerAngles = Vector3.Lerp(new Vector3(m_CardObj.transform.localEulerAngles.x, m_CardObj.transform.localEulerAngles.y, 0f), new Vector3(m_CardObj.transform.localEulerAngles.x, m_CardObj.transform.localEulerAngles.y, 90f), m_FoldTimer);

			if (m_FoldTimer == 1)
			{
				m_IsFolding = false;
			}
		}
	}

	/// <summary>
	/// Returns the folder and file prefix for the suit's sprites, or null for any value outside the
	/// four suits.
	/// </summary>
	string GetSuitString (Suit suit)
	{
		switch (suit)
		{
			case Suit.Club:
				return "Clubs/c";

			case Suit.Diamond:
				return "Diamonds/d";

			case Suit.Heart:
				return "Hearts/h";

			case Suit.Spade:
				return "Spades/s";

			default:
				return null;
		}
	}

	#region Enums

	public enum Suit
	{
		Club,
		Diamond,
		Heart,
		Spade
	}

	public enum Colour
	{
		Black,
		Red
	}

	#endregion

}
