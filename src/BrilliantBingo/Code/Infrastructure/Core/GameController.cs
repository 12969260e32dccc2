// Stand-in for the bingo kit's game controller, written from the game's calls.
using BrilliantBingo.Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.UI;

namespace BrilliantBingo.Code.Infrastructure.Core
{
    /// <summary>
    /// Runs the bingo canvas: buying tickets (each at the table's card price) deals the cards and
    /// starts the draw; the drawn ball and the cards, daubed cells in brackets, are shown as the game
    /// goes.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        public Text RemainingText;
        public Text BallText;
        public Text CardsText;
        public Button BuyTicketsButton;
        public int TicketsCount = 4;

        private void Start()
        {
            BuyTicketsButton.onClick.AddListener(BuyTickets);
        }

        private void Update()
        {
            BingoBallsSource source = CoreGameObjectsLocator.Default.BingoBallsSource;
            BallText.text = source.LastBall > 0 ? source.LastBall.ToString() : string.Empty;
            CardsText.text = CoreGameObjectsLocator.Default.CardsCollection.ToString();
            BuyTicketsButton.interactable = !source.IsPlaying;
        }

        private void BuyTickets()
        {
            BingoBallsSource source = CoreGameObjectsLocator.Default.BingoBallsSource;
            if (source.IsPlaying)
            {
                return;
            }
            int price = TicketsCount * Bingo.Instance.Details.Min;
            if (AccountManager.Instance.Balance < price)
            {
                NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure, "Not enough balance", 2);
                return;
            }
            Bingo.Instance.Bet(price);
            CoreGameObjectsLocator.Default.CardsCollection.Deal(TicketsCount);
            source.Play();
        }

        /// <summary>
        /// Ends the game in play without a result, before the canvas goes.
        /// </summary>
        public void Destroy()
        {
            CoreGameObjectsLocator.Default.CardsCollection.Clear();
            CoreGameObjectsLocator.Default.BingoBallsSource.Stop();
        }
    }
}
