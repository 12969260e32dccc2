using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//---------------------------------------
//CardGame Base Class
//---------------------------------------
public class CardGame : Game
{
    /// <summary>
    /// Base for card table games: keeps the draw pile (CardDeck) and every card created
    /// (CardsInPlay) for per-frame UI updates.
    /// </summary>
    protected const int NUMBER_OF_SUITS = 4;
    protected const int CARD_PER_SUIT = 13;

    protected int p_MaxHandCount;
    protected int p_MinHandCount;

    protected int p_DecksInPlay;

    public List<Card> CardDeck;
    public List<Card> CardsInPlay;

    public override void Start()
    {

        base.Start();

        CardDeck = new List<Card>();
        CardsInPlay = new List<Card>();
    }

    public override void Exit()
    {

        base.Exit();

        AudioManager.Instance.StopImmediateEffect();
        AudioManager.Instance.StopAndClearQueue();

        //change state to gameplay
        GameManager.CurrentGameState = GameManager.GameState.BuildingState;

        InGameManager.Instance.ShowCasinoModeGUI(false);
    }

    /// <summary>
    /// Base Update is not called, so Game.Update logic does not run for card games.
    /// </summary>
    public override void Update()
    {
        for (int i = 0; i < CardsInPlay.Count; i++)
        {
            if (CardsInPlay[i].InGame)
                CardsInPlay[i].UpdateUI();
        }
    }

    /// <summary>
    /// Builds DECK with 13 cards per suit * number of wanted decks
    /// </summary>
    /// <param name="deckCount">Desired total number of decks</param>
    protected virtual void CreateDeck(int deckCount)
    {
        // Only the draw pile is cleared; CardsInPlay keeps cards from earlier builds and grows
        // with each call.
        CardDeck.Clear();

        //parsing through all suits (clubs, diamonds, hearts, spades)
        for (int suitCount = 0; suitCount < NUMBER_OF_SUITS; suitCount++)
        {
            int deckCounter = 0;

            Card.Suit currentSuit = (Card.Suit)suitCount;

            //parsing through number of decks in play
            while (deckCounter < deckCount)
            {
                deckCounter++;

                //creating cards for each suit
                for (int cardValue = 1; cardValue < 14; cardValue++)
                {
                    Card newCard = new Card(currentSuit, cardValue);
                    CardDeck.Add(newCard);
                    CardsInPlay.Add(newCard);
                }
            }
        }
    }

    /// <summary>
    /// Builds and shuffles a new deck with 13 cards per suit, leaving out a list of cards.
    /// </summary>
    /// <param name="excludedCards">Cards to leave out of the new deck</param>
    protected List<Card> CreateAndShuffleNewDeck(List<Card> excludedCards)
    {
        List<Card> newDeck = new List<Card>();

        for (int suitCount = 0; suitCount < NUMBER_OF_SUITS; suitCount++)
        {
            Card.Suit currentSuit = (Card.Suit)suitCount;

            //creating cards for each suit
            for (int cardValue = 1; cardValue < 14; cardValue++)
            {
                Card newCard = new Card(currentSuit, cardValue);

                bool exclude = false;
                // Matches by suit and rank, not by reference, so any equal card in the list
                // excludes it; builds a single deck only.
                for (int i = 0; i < excludedCards.Count; i++)
                {
                    if (newCard.CardSuit == excludedCards[i].CardSuit && newCard.CardRank == excludedCards[i].CardRank)
                    {
                        exclude = true;
                        break;
                    }
                }

                if (!exclude)
                    newDeck.Add(newCard);
            }
        }

        List<Card> tempDeck = new List<Card>(newDeck);
        newDeck.Clear();

        // Picks a random remaining card each step; Remove is O(n), so the shuffle is O(n^2) in
        // deck size.
        while (tempDeck.Count > 0)
        {
            Card card = tempDeck[Random.Range(0, tempDeck.Count)];
            newDeck.Add(card);
            tempDeck.Remove(card);
        }



        return newDeck;
    }

    /// <summary>
    /// Shuffles DECK
    /// </summary>
    protected void ShuffleDeck()
    {
        List<Card> tempDeck = new List<Card>(CardDeck);
        CardDeck.Clear();

        while (tempDeck.Count > 0)
        {
            Card card = tempDeck[Random.Range(0, tempDeck.Count)];
            CardDeck.Add(card);
            tempDeck.Remove(card);
        }
    }

    /// <summary>
    /// Draws card from DECK randomly and returns card REF
    /// </summary>
    /// <returns>Card REF</returns>
    protected Card DrawCard()
    {
        if (CardDeck.Count <= 0) return null;

        // Draws from a random index, so the result is random even without a prior shuffle.
        int randomCardIndex = Random.Range(0, CardDeck.Count);

        Card drawnCard = CardDeck[randomCardIndex];

        CardDeck.Remove(drawnCard);

        return drawnCard;
    }

    /// <summary>
    /// Draws a card from DECK and adds it a list of cards 
    /// </summary>
    /// <param name="hand">List of cards to add the drawn card to</param>
    protected void DrawCardAndAddToHand(List<Card> hand)
    {
        // On an empty deck the hand is left unchanged; callers that then read the last card get
        // the previous one.
        if (CardDeck.Count <= 0) return;

        int randomCardIndex = Random.Range(0, CardDeck.Count);

        Card drawnCard = CardDeck[randomCardIndex];

        CardDeck.Remove(drawnCard);

        hand.Add(drawnCard);
    }

    /// <summary>
    /// Discards card from a list of cards and returns it to DECK.
    /// </summary>
    /// <param name="hand">List of cards containing the card to discard</param>
    /// <param name="card">Card to discard</param>
    protected void DiscardCardFromHand(List<Card> hand, Card card)
    {
        if (hand.Contains(card))
        {
            hand.Remove(card);
            CardDeck.Add(card);
        }
    }

    /// <summary>
    /// Discards a whole list of cards and returns cards to DECK
    /// </summary>
    /// <param name="hand">List of cards to discard</param>
    protected void DiscardHand(List<Card> hand)
    {
        int elements = hand.Count;

        // Walks from the end so removals do not shift the cards not yet visited.
        for (int i = 1; i <= elements; i++)
        {
            DiscardCardFromHand(hand, hand[elements - i]);
        }
    }

    /// <summary>
    /// Gets a sum of cards value
    /// </summary>
    /// <param name="cards">Array of cards to get their sum of value</param>
    /// <returns>int, sum of cards values</returns>
    protected int GetCardsRankSum(Card[] cards)
    {
        int handSum = 0;

        for (int i = 0; i < cards.Length; i++)
        {
            // Sums raw ranks, so face cards count 11..13 here, unlike blackjack's GetCardValue.
            handSum += cards[i].CardRank;
        }

        return handSum;
    }

    /// <summary>
    /// Compares cards value
    /// </summary>
    /// <param name="player">Card to compare from</param>
    /// <param name="other">Card to compre against</param>
    /// <returns>((<paramref name="player"/>.Card > <paramref name="other"/>.Card) == true)</returns>    
    protected bool CompareHigherRank(Card player, Card other) { return player.CardRank > other.CardRank; }

    /// <summary>
    ///  Compares sum of cards value
    /// </summary>
    /// <param name="player">Array of cards to compare from</param>
    /// <param name="other">Array of cards to compare against </param>
    protected bool CompareHigherRank(Card[] player, Card[] other)
    {
        int playerHandValue = GetCardsRankSum(player);
        int otherHandValue = GetCardsRankSum(other);

        return playerHandValue > otherHandValue;
    }

    /// <summary>
    /// Gets Card Value, which is its rank
    /// </summary>
    protected virtual int GetCardValue(Card card)
    {
        return card.CardRank;
    }
}
