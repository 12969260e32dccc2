using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs a Lotto draw: shows the window where three of the twenty balls are chosen, fills the
/// machine with the twenty balls, takes the first three that reach the pick-up, pays by how many
/// of them were chosen and opens the result window.
/// </summary>
public class LottoPicker : MonoBehaviour
{
    private const int BALLS_COUNT = 20;
    private const int DRAWN_COUNT = 3;

    /// <summary>
    /// The stake is multiplied by the entry for the number of chosen balls drawn: none pays
    /// nothing, one returns the stake, two pay 10 times and all three 200 times. Of the 1140 equally
    /// likely draws, 408 hold one, 51 hold two and 1 holds all three, so about 98% of the stakes
    /// come back.
    /// </summary>
    private static readonly int[] s_PayoutByMatches = { 0, 1, 10, 200 };

    private GameObject m_SelectWindow;
    private List<int> m_ChosenBalls = new List<int>();
    private readonly List<int> m_DrawnBalls = new List<int>();

    /// <summary>
    /// Opens the window where the three balls are chosen.
    /// </summary>
    public void BallPickerAppear()
    {
        m_SelectWindow = Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/Lotto/SelectBalls"), Lotto.Instance.SelectBallContainerTransform);
        Lotto.Instance.SetupSelectBallsOkButton();
    }

    /// <summary>
    /// Shows the chosen balls and drops all twenty balls into the machine.
    /// </summary>
    public void Play(List<int> chosenBalls)
    {
        m_ChosenBalls = new List<int>(chosenBalls);
        m_DrawnBalls.Clear();
        StartCoroutine(CloseSelectWindow(m_SelectWindow.GetComponent<Animator>()));

        GameObject[] myPicks = GameObject.FindGameObjectsWithTag("LottoMyPick");
        for (int i = 0; i < DRAWN_COUNT; i++)
        {
            myPicks[i].GetComponent<SpriteRenderer>().sprite = BallSprite(m_ChosenBalls[i]);
            myPicks[i].transform.localScale = Vector3.one;
        }

        GameObject ballRef = Resources.Load<GameObject>("Prefabs/GameUI/Lotto/LottoBall");
        Transform ballContainer = Lotto.Instance.UIContainer.transform.Find("BallContainer");
        for (int number = 1; number <= BALLS_COUNT; number++)
        {
            GameObject ball = Instantiate(ballRef, ballContainer);
            ball.transform.position = Lotto.Instance.BallSpawnPosition.position + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f);
            ball.GetComponent<LottoBall>().setType(number);
        }
    }

    /// <summary>
    /// A ball reached the pick-up. The first three make the draw; the third settles the round.
    /// </summary>
    public void Picked(int number)
    {
        if (m_DrawnBalls.Count >= DRAWN_COUNT)
        {
            return;
        }
        m_DrawnBalls.Add(number);

        GameObject drawnBall = new GameObject("PickedBall");
        drawnBall.AddComponent<SpriteRenderer>().sprite = BallSprite(number);
        drawnBall.transform.SetParent(Lotto.Instance.UIContainer.transform.Find("PickedBallContainer"), false);
        drawnBall.transform.localPosition = new Vector3(m_DrawnBalls.Count - 1, 0f, 0f);

        if (m_DrawnBalls.Count == DRAWN_COUNT)
        {
            SettleRound();
        }
    }

    private void SettleRound()
    {
        Lotto lotto = Lotto.Instance;
        int matches = m_ChosenBalls.Intersect(m_DrawnBalls).Count();
        int winnings = s_PayoutByMatches[matches] * lotto.CurrentBet;

        if (winnings > 0)
        {
            AccountManager.Instance.ChangeBalance(winnings);
            AudioManager.Instance.PlayImmediateEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Positive_10_stereo);
            NotificationManager.Instance.PushCelebration(NotificationManager.CelebrationType.WinGame);
            InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(winnings));
            QuestManager.Instance.WinGameListener(lotto);
        }
        else
        {
            AudioManager.Instance.PlayImmediateEffect(ResourcesManager.GameAudio.MUSIC_EFFECT_Orchestral_Brass_Negative_01_stereo);
        }
        QuestManager.Instance.PlayGameListener(lotto);

        GameObject resultWindow = Instantiate(Resources.Load<GameObject>("Prefabs/GameUI/Lotto/LottoResultWindow"), lotto.UIContainer.transform);
        resultWindow.GetComponent<LottoResultWindow>().ResultText.text =
            "Your balls: " + string.Join(" ", m_ChosenBalls) + "\nDrawn: " + string.Join(" ", m_DrawnBalls) +
            "\nMatches: " + matches + "\nYou won: " + winnings;
    }

    /// <summary>
    /// The choice window goes once its "AlertDisappear" clip has played out.
    /// </summary>
    private IEnumerator CloseSelectWindow(Animator window)
    {
        yield return new WaitUntil(() => window == null ||
            window.GetCurrentAnimatorStateInfo(0).IsName("AlertDisappear") && window.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f);
        if (window != null)
        {
            window.GetComponent<LottoSelectWindow>().OnFinish();
        }
    }

    private static Sprite BallSprite(int number)
    {
        return Resources.Load<Sprite>("Prefabs/GameUI/Lotto/Lotto_" + number);
    }
}
