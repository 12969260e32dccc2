/*
 * Tests Blackjack scoring and the dealer's turn, then Poker hand ranks and the showdown, with
 * cards built from two-letter text. The Blackjack tests set up a fresh round by writing the game's
 * private fields and calling its private SetupUI before StartNewRound. They fix each drawn card by
 * leaving only that card in the shoe before every PlayerHit. The Poker tests compare TypeOfHand
 * and HandValue; for the showdown, FindBestHandValues fills each player's hand before
 * IndexOfWinner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

namespace Casino.Tests.Rules
{
    public class CardGamesRules
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>A card from text such as "Ah" or "Tc": rank A23456789TJQK, suit cdhs.</summary>
        private static Card C(string card)
        {
            // Suit is the letter's place in cdhs, and rank is its place in the rank string plus
            // one. For example, "Tc" is suit 0, rank 10, and "Ah" is suit 2, rank 1.
            return new Card((Card.Suit)"cdhs".IndexOf(card[1]), "A23456789TJQK".IndexOf(card[0]) + 1);
        }

        private static Card[] Cards(string cards)
        {
            return cards.Split(' ').Select(C).ToArray();
        }

        private static Poker.PokerHand Hand(string cards)
        {
            return new Poker.PokerHand(Cards(cards));
        }

        private static Poker.PokerPlayer Holding(string cards)
        {
            Poker.PokerPlayer player = new Poker.PokerPlayer();
            player.PreFlopCards = Cards(cards);
            return player;
        }

        /// <summary>Blackjack's table with a fresh round's four seats and the dealer last.</summary>
        private static List<BlackjackPlayer> NewRound(Blackjack game)
        {
            game.CardDeck = new List<Card>();
            game.CardsInPlay = new List<Card>();
            typeof(Blackjack).GetField("m_GameCanvasObj", Private).SetValue(game, UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/BlackjackCanvas")));
            typeof(Blackjack).GetField("m_PlayersList", Private).SetValue(game, new List<BlackjackPlayer>());
            typeof(Blackjack).GetMethod("SetupUI", Private).Invoke(game, null);
            game.StartNewRound();
            // StartNewRound fills the list; reading it back gives callers indexes 0 to 3 for the
            // seats and 4 for the dealer.
            return (List<BlackjackPlayer>)typeof(Blackjack).GetField("m_PlayersList", Private).GetValue(game);
        }

        /// <summary>Deals the player each card from a shoe that holds only that card.</summary>
        private static void Deal(Blackjack game, BlackjackPlayer player, string cards, bool lastHidden = false)
        {
            Card[] hand = Cards(cards);
            for (int i = 0; i < hand.Length; i++)
            {
                game.CardDeck.Clear();
                game.CardDeck.Add(hand[i]);
                // Only the last card may be dealt hidden, which is how the dealer's hole card is
                // dealt.
                game.PlayerHit(player, lastHidden && i == hand.Length - 1);
            }
        }

        private static void Counts(BlackjackPlayer player, int primary, int secondary, BlackjackPlayer.PlayerStatus status)
        {
            Assert.Equal(primary, player.PrimaryScore);
            Assert.Equal(secondary, player.SecondaryScore);
            Assert.Equal(status, player.CurrentStatus);
        }

        [Fact]
        public void BlackjackCountsAnAceElevenAndLowersAcesOnlyWhileTheLowCountIsOverTwentyOneAndOnlyTwoCardsMakeANatural()
        {
            Blackjack game = Blackjack.Instance;
            List<BlackjackPlayer> seats = NewRound(game);
            // BETTING is the status left on a hand that is neither natural, standing nor bust.
            const BlackjackPlayer.PlayerStatus Unsettled = BlackjackPlayer.PlayerStatus.BETTING;

            Deal(game, seats[0], "Ah Kd");
            Deal(game, seats[1], "As Ad 9c");
            Deal(game, seats[2], "Ac Ah Qs");
            Deal(game, seats[3], "Ad 6h Tc");
            Deal(game, seats[4], "9d 8s");

            // Primary counts every ace as 11. Secondary starts from primary and takes 10 off per
            // ace, only while above 21: 31 becomes 21 and stops, 32 becomes 22 then 12, 27 becomes
            // 17. A hand without aces keeps a secondary of 0.
            Counts(seats[0], 21, 11, BlackjackPlayer.PlayerStatus.NATURAL);
            // Three cards making 21 stand, but they are not a natural.
            Counts(seats[1], 31, 21, BlackjackPlayer.PlayerStatus.STANDING);
            Counts(seats[2], 32, 12, Unsettled);
            Counts(seats[3], 27, 17, Unsettled);
            Counts(seats[4], 17, 0, Unsettled);
            MethodInfo best = typeof(Blackjack).GetMethod("GetPlayerBestScore", Private);
            // Once the primary is over 21, the best score is the secondary: 17 for 27/17 and 12
            // for 32/12.
            Assert.Equal(17, best.Invoke(game, new object[] { seats[3] }));
            Assert.Equal(12, best.Invoke(game, new object[] { seats[2] }));

            Deal(game, seats[2], "Jd");
            Deal(game, seats[3], "5c");
            Deal(game, seats[4], "2c 3d");
            // The lowering stops once each ace has been lowered, so 42 goes to 32 then 22 and is
            // bust.
            Counts(seats[2], 42, 22, BlackjackPlayer.PlayerStatus.BUST);
            Counts(seats[3], 32, 22, BlackjackPlayer.PlayerStatus.BUST);
            Counts(seats[4], 22, 0, BlackjackPlayer.PlayerStatus.BUST);
        }

        /// <summary>
        /// A 17 stands on two cards. A 16 draws the king and busts at 26. A5 has 16 as its best,
        /// draws the 2 and stands at 18. AK is a natural and draws nothing.
        /// </summary>
        [Theory]
        [InlineData("Td 7s", "", 2, BlackjackPlayer.PlayerStatus.STANDING)]
        [InlineData("Td 6s", "Kh", 3, BlackjackPlayer.PlayerStatus.BUST)]
        [InlineData("Ad 5s", "2h", 3, BlackjackPlayer.PlayerStatus.STANDING)]
        [InlineData("Ad Ks", "", 2, BlackjackPlayer.PlayerStatus.NATURAL)]
        public void TheDealerTurnsHisHiddenCardThenHitsWhileHisBestCountIsUnderSeventeen(string dealt, string shoe, int cards, BlackjackPlayer.PlayerStatus status)
        {
            Blackjack game = Blackjack.Instance;
            BlackjackPlayer dealer = NewRound(game)[4];
            Deal(game, dealer, dealt, true);
            game.CardDeck.Clear();
            // The shoe is empty where the dealer must not draw and holds one card where he must
            // draw once.
            game.CardDeck.AddRange(shoe.Length == 0 ? new Card[0] : Cards(shoe));
            FieldInfo state = typeof(Blackjack).GetField("m_CurrentState", Private);
            // The state enum is reached through the field's type, so states are set and compared
            // by name.
            state.SetValue(game, Enum.Parse(state.FieldType, "Dealing"));
            typeof(Blackjack).GetMethod("StartDealerTurn", Private).Invoke(game, null);

            Player.Step();
            // Capped at 300 frames, so a turn that never ends fails the Cashing check instead of
            // hanging.
            for (int frame = 0; frame < 300 && state.GetValue(game).ToString() == "DealerTurn"; frame++)
                game.Update();

            Assert.Equal("Cashing", state.GetValue(game).ToString());
            Assert.True(dealer.PlayerHand[1].IsRevealed);
            Assert.Equal(cards, dealer.PlayerHand.Count);
            Assert.Equal(status, dealer.CurrentStatus);
        }

        [Fact]
        public void EachPokerHandRankBeatsEveryRankBelowIt()
        {
            // Nine hands, one per rank in ascending order; each must have its rank and a higher
            // HandValue than the one before.
            string[] ascending = { "2c 5d 7h 9s Jc", "2c 2d 7h 9s Jc", "2c 2d 7h 7s Jc", "2c 2d 2h 9s Jc", "3c 4d 5h 6s 7c",
                "2c 5c 7c 9c Jc", "2c 2d 2h 9s 9c", "2c 2d 2h 2s 9c", "3h 4h 5h 6h 7h" };
            Poker.PokerHand.Hand[] ranks = { Poker.PokerHand.Hand.HighCard, Poker.PokerHand.Hand.Pair, Poker.PokerHand.Hand.TwoPair,
                Poker.PokerHand.Hand.ThreeOfaKind, Poker.PokerHand.Hand.Straight, Poker.PokerHand.Hand.Flush, Poker.PokerHand.Hand.FullHouse,
                Poker.PokerHand.Hand.FourOfaKind, Poker.PokerHand.Hand.StraightFlush };

            for (int i = 0; i < ascending.Length; i++)
            {
                Assert.Equal(ranks[i], Hand(ascending[i]).TypeOfHand);
                if (i > 0)
                    Assert.True(Hand(ascending[i]).HandValue > Hand(ascending[i - 1]).HandValue, ascending[i]);
            }
        }

        /// <summary>
        /// The rows cover kickers in order (the 3 over the 2 decides one pair row) and the trips
        /// deciding before the pair in full houses. They also cover the six-high straight beating
        /// ace-to-five, where the ace counts low, and the ace-high straight beating king-high.
        /// </summary>
        [Theory]
        [InlineData("Ac 9d 7h 5s 3c", "Kc Qd Jh 9s 7c")]
        [InlineData("Ac Kd 7h 5s 3c", "Ah Qd Jh 9s 7c")]
        [InlineData("Ac Kd 7h 5s 3c", "Ah Kh 7d 5c 2d")]
        [InlineData("3c 3d 4h 5s 6c", "2c 2d Ah Ks Qc")]
        [InlineData("9c 9d Ah 5s 3c", "9h 9s Kh Qs Jc")]
        [InlineData("9c 9d Ah Ks 3c", "9h 9s Ad Kc 2c")]
        [InlineData("Kc Kd 2h 2s 3c", "Qc Qd Jh Js Ac")]
        [InlineData("Kc Kd 5h 5s 2c", "Kh Ks 4h 4s Ac")]
        [InlineData("Kc Kd 5h 5s 9c", "Kh Ks 5d 5c 8c")]
        [InlineData("4c 4d 4h 2s 3c", "3c 3d 3h As Kc")]
        [InlineData("4c 5d 6h 7s 8c", "3c 4d 5h 6s 7c")]
        [InlineData("2c 3d 4h 5s 6c", "Ac 2d 3h 4s 5c")]
        [InlineData("Tc Jd Qh Ks Ac", "9c Td Jh Qs Kc")]
        [InlineData("2h 4h 6h 8h Ah", "9c Jc Qc Kc 7c")]
        [InlineData("3c 3d 3h 2s 2c", "2c 2d 2h As Ac")]
        [InlineData("3c 3d 3h 3s 2c", "2c 2d 2h 2s Ac")]
        [InlineData("5h 6h 7h 8h 9h", "Ac 2c 3c 4c 5c")]
        public void WithinARankTheHigherCardsInOrderOfWeightWin(string winner, string loser)
        {
            Assert.Equal(Hand(winner).TypeOfHand, Hand(loser).TypeOfHand);
            Assert.True(Hand(winner).HandValue > Hand(loser).HandValue);
        }

        [Fact]
        public void TheShowdownTakesEachPlayersBestFiveOfSevenAndTheBestUnfoldedHandWins()
        {
            Poker poker = Poker.Instance;
            // With board As Kd 2c 7d Ts, the aces make three aces and the kings three kings. Qs Js
            // makes the ace-high straight, and 2h 7h two pair.
            Poker.PokerPlayer[] players = { Holding("Ah Ad"), Holding("Kh Kc"), Holding("Qs Js"), Holding("2h 7h") };
            poker.FindBestHandValues(players, Cards("As Kd 2c 7d Ts").ToList());

            Assert.Equal(Poker.PokerHand.Hand.ThreeOfaKind, players[0].Hand.TypeOfHand);
            Assert.Equal(Poker.PokerHand.Hand.Straight, players[2].Hand.TypeOfHand);
            Assert.Equal(Poker.PokerHand.Hand.TwoPair, players[3].Hand.TypeOfHand);
            // The straight wins; once it folds, three aces beat three kings.
            Assert.Equal(2, poker.IndexOfWinner(players));
            players[2].IsFolded = true;
            Assert.Equal(0, poker.IndexOfWinner(players));

            // When the board plays for everyone, the lower seat takes the pot.
            Poker.PokerPlayer[] board = { Holding("2h 3d"), Holding("2c 3s") };
            poker.FindBestHandValues(board, Cards("Ac Kc Qc Jc Tc").ToList());
            // Each player's best five is the board's own ace-high straight flush.
            Assert.Equal(Poker.PokerHand.Hand.StraightFlush, board[1].Hand.TypeOfHand);
            Assert.Equal(0, poker.IndexOfWinner(board));
        }
    }
}
