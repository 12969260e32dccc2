/*
 * Fills in and closes the pachinko result window. Awake finds the total label, the five per-box
 * labels and four ball slots per box, and hides every slot. result takes the landed balls as pairs
 * of ball value and box number. It counts the balls of each value per box, adds up the winnings
 * with a multiplier for each box, and fills the labels and slots. Closing plays a disappear
 * animation and then OnFinish, which re-enables every ButtonEvent, grants gambler XP when the
 * winnings beat the bet, destroys the window and resets the bet to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Pachinko_ResultWIndow : MonoBehaviour
{
    public TextMesh title;
    /// <summary>
    /// Awake overwrites total and box1 to box5 with the Text components on the children Total and
    /// box1 to box5, replacing any Inspector values.
    /// </summary>
    public Text total;
    public Text box1;
    public Text box2;
    public Text box3;
    public Text box4;
    public Text box5;
    /// <summary>
    /// Four slots per box; index 0 to 3 matches the children BoxBall1 to BoxBall4.
    /// </summary>
    Image[] m_Box1_BallSprites;
    Image[] m_Box2_BallSprites;
    Image[] m_Box3_BallSprites;
    Image[] m_Box4_BallSprites;
    Image[] m_Box5_BallSprites;
    /// <summary>
    /// Each slot's label reads count, then x, then value, and uses the same indexing as the sprite
    /// arrays.
    /// </summary>
    Text[] m_Box1_BallNumberTexts;
    Text[] m_Box2_BallNumberTexts;
    Text[] m_Box3_BallNumberTexts;
    Text[] m_Box4_BallNumberTexts;
    Text[] m_Box5_BallNumberTexts;
    GameObject[] m_Box1_BallSpriteNumberContainerGO;
    GameObject[] m_Box2_BallSpriteNumberContainerGO;
    GameObject[] m_Box3_BallSpriteNumberContainerGO;
    GameObject[] m_Box4_BallSpriteNumberContainerGO;
    GameObject[] m_Box5_BallSpriteNumberContainerGO;
    /// <summary>
    /// Whole-number winnings from the last result call, kept for the XP check in OnFinish.
    /// </summary>
    int m_CachedWinnings;
    /// <summary>
    /// Per-box tallies that map a ball value to how many balls of that value landed in that box;
    /// result clears them first.
    /// </summary>
    private Dictionary<int, int> m_Box1_BallTypeToBallNumber = new Dictionary<int, int>();
    private Dictionary<int, int> m_Box2_BallTypeToBallNumber = new Dictionary<int, int>();
    private Dictionary<int, int> m_Box3_BallTypeToBallNumber = new Dictionary<int, int>();
    private Dictionary<int, int> m_Box4_BallTypeToBallNumber = new Dictionary<int, int>();
    private Dictionary<int, int> m_Box5_BallTypeToBallNumber = new Dictionary<int, int>();

    /// <summary>
    /// Unity runs Awake during instantiation of an active object, so the labels and hidden slots
    /// are ready even if result is called right after the window is created.
    /// </summary>
    void Awake()
    {
        total = transform.Find("Total").gameObject.GetComponent<Text>();
        box1 = transform.Find("box1").gameObject.GetComponent<Text>();
        box2 = transform.Find("box2").gameObject.GetComponent<Text>();
        box3 = transform.Find("box3").gameObject.GetComponent<Text>();
        box4 = transform.Find("box4").gameObject.GetComponent<Text>();
        box5 = transform.Find("box5").gameObject.GetComponent<Text>();
        SetUpResultWindowSpriteRenderers();
    }

    void Start()
    {
        Button closeButton = gameObject.transform.Find("Close").GetComponent<Button>();
        // Removing listeners first means a click runs CloseResultWindow only once, even if
        // Inspector listeners were set.
        closeButton.onClick.RemoveAllListeners();
        closeButton.onClick.AddListener(CloseResultWindow);
    }

    public void CloseResultWindow()
    {
        // Plays the disappear animation; the window is destroyed in OnFinish once it has played out.
        Animator anim = gameObject.GetComponent<Animator>();
        anim.Play("AlertDisappear");
        StartCoroutine(FinishAfterDisappear(anim));
    }

    /// <summary>
    /// Polls each frame until the current state on layer 0 reaches normalizedTime 1, which is one
    /// full playthrough, then runs OnFinish.
    /// </summary>
    IEnumerator FinishAfterDisappear(Animator anim)
    {
        yield return new WaitUntil(() => anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f);
        OnFinish();
    }

    /// <summary>
    /// Paths follow BoxNBalls/BoxBallM/ball and BoxNBalls/BoxBallM/text for N from 1 to 5 and M
    /// from 1 to 4. If a child is missing, Find returns null and the GetComponent call on it
    /// throws.
    /// </summary>
    void SetUpResultWindowSpriteRenderers()
    {
        m_Box1_BallSprites = new Image[]
        {
            transform.Find("Box1Balls/BoxBall1/ball").GetComponent<Image>(),
            transform.Find("Box1Balls/BoxBall2/ball").GetComponent<Image>(),
            transform.Find("Box1Balls/BoxBall3/ball").GetComponent<Image>(),
            transform.Find("Box1Balls/BoxBall4/ball").GetComponent<Image>()
        };

        m_Box2_BallSprites = new Image[]
        {
            transform.Find("Box2Balls/BoxBall1/ball").GetComponent<Image>(),
            transform.Find("Box2Balls/BoxBall2/ball").GetComponent<Image>(),
            transform.Find("Box2Balls/BoxBall3/ball").GetComponent<Image>(),
            transform.Find("Box2Balls/BoxBall4/ball").GetComponent<Image>()
        };

        m_Box3_BallSprites = new Image[]
        {
            transform.Find("Box3Balls/BoxBall1/ball").GetComponent<Image>(),
            transform.Find("Box3Balls/BoxBall2/ball").GetComponent<Image>(),
            transform.Find("Box3Balls/BoxBall3/ball").GetComponent<Image>(),
            transform.Find("Box3Balls/BoxBall4/ball").GetComponent<Image>()
        };

        m_Box4_BallSprites = new Image[]
        {
            transform.Find("Box4Balls/BoxBall1/ball").GetComponent<Image>(),
            transform.Find("Box4Balls/BoxBall2/ball").GetComponent<Image>(),
            transform.Find("Box4Balls/BoxBall3/ball").GetComponent<Image>(),
            transform.Find("Box4Balls/BoxBall4/ball").GetComponent<Image>()
        };

        m_Box5_BallSprites = new Image[]
        {
            transform.Find("Box5Balls/BoxBall1/ball").GetComponent<Image>(),
            transform.Find("Box5Balls/BoxBall2/ball").GetComponent<Image>(),
            transform.Find("Box5Balls/BoxBall3/ball").GetComponent<Image>(),
            transform.Find("Box5Balls/BoxBall4/ball").GetComponent<Image>()
        };

        m_Box1_BallNumberTexts = new Text[]
        {
            transform.Find("Box1Balls/BoxBall1/text").GetComponent<Text>(),
            transform.Find("Box1Balls/BoxBall2/text").GetComponent<Text>(),
            transform.Find("Box1Balls/BoxBall3/text").GetComponent<Text>(),
            transform.Find("Box1Balls/BoxBall4/text").GetComponent<Text>()
        };

        m_Box2_BallNumberTexts = new Text[] 
        { 
            transform.Find("Box2Balls/BoxBall1/text").GetComponent<Text>(),
            transform.Find("Box2Balls/BoxBall2/text").GetComponent<Text>(),
            transform.Find("Box2Balls/BoxBall3/text").GetComponent<Text>(),
            transform.Find("Box2Balls/BoxBall4/text").GetComponent<Text>()
        };

        m_Box3_BallNumberTexts = new Text[] 
        { 
            transform.Find("Box3Balls/BoxBall1/text").GetComponent<Text>(),
            transform.Find("Box3Balls/BoxBall2/text").GetComponent<Text>(),
            transform.Find("Box3Balls/BoxBall3/text").GetComponent<Text>(),
            transform.Find("Box3Balls/BoxBall4/text").GetComponent<Text>()
        };

        m_Box4_BallNumberTexts = new Text[]
        { 
            transform.Find("Box4Balls/BoxBall1/text").GetComponent<Text>(),
            transform.Find("Box4Balls/BoxBall2/text").GetComponent<Text>(),
            transform.Find("Box4Balls/BoxBall3/text").GetComponent<Text>(),
            transform.Find("Box4Balls/BoxBall4/text").GetComponent<Text>()
        };

        m_Box5_BallNumberTexts = new Text[]
        { 
            transform.Find("Box5Balls/BoxBall1/text").GetComponent<Text>(),
            transform.Find("Box5Balls/BoxBall2/text").GetComponent<Text>(),
            transform.Find("Box5Balls/BoxBall3/text").GetComponent<Text>(),
            transform.Find("Box5Balls/BoxBall4/text").GetComponent<Text>()
        };

        // Every slot starts hidden and blank, so result only has to switch on the ones it fills.
        DisableSprites(m_Box1_BallSprites);
        DisableSprites(m_Box2_BallSprites);
        DisableSprites(m_Box3_BallSprites);
        DisableSprites(m_Box4_BallSprites);
        DisableSprites(m_Box5_BallSprites);
        EmptyText(m_Box1_BallNumberTexts);
        EmptyText(m_Box2_BallNumberTexts);
        EmptyText(m_Box3_BallNumberTexts);
        EmptyText(m_Box4_BallNumberTexts);
        EmptyText(m_Box5_BallNumberTexts);
    }

    /// <summary>
    /// Blanks every label in the given array; Count() here gives the array's length.
    /// </summary>
    void EmptyText(Text[] textsToEmpty)
    {
        int count = textsToEmpty.Count();
        for (int i = 0; i < count; i++)
        {
            textsToEmpty[i].text = string.Empty;
        }
    }

    /// <summary>
    /// Hides every slot image in the given array.
    /// </summary>
    void DisableSprites(Image[] spritesToDisable)
    {
        int count = spritesToDisable.Count();
        for (int i = 0; i < count; i++)
        {
            spritesToDisable[i].enabled = false;
        }
    }

    /// <summary>
    /// Element 1 of each pair is the box, from 1 to 5, and element 0 is the ball value; a pair with
    /// any other box number is skipped. Box 1 pays 0, box 2 pays half the value, box 3 the value,
    /// box 4 three times it and box 5 ten times it. For example, a 50 and a 1 in box 2 plus a 100
    /// in box 4 give 25 + 0.5 + 300 = 325.5, which is shown and returned as 325.
    /// </summary>
    public int result(List<int[]> ballsInBoxes)
    {
        // The total is a float so that box 2's halves add up before truncation: two 1s in box 2
        // pay 1, not 0.
        float totalWinnings = 0;
        int count = ballsInBoxes.Count;
        m_Box1_BallTypeToBallNumber.Clear();
        m_Box2_BallTypeToBallNumber.Clear();
        m_Box3_BallTypeToBallNumber.Clear();
        m_Box4_BallTypeToBallNumber.Clear();
        m_Box5_BallTypeToBallNumber.Clear();
        // Only box 2 needs a float; the other boxes pay whole multiples of the value.
        float box2Winnings = 0;
        int box3Winnings = 0;
        int box4Winnings = 0;
        int box5Winnings = 0;

        for (int i = 0; i < count; i++)
        {
            switch (ballsInBoxes[i][1])
            {
                // Box 1 is tallied for the slot display but adds nothing to the winnings.
                case 1:
                    {
                        if (m_Box1_BallTypeToBallNumber.ContainsKey(ballsInBoxes[i][0]))
                            m_Box1_BallTypeToBallNumber[ballsInBoxes[i][0]]++;
                        else
                            m_Box1_BallTypeToBallNumber.Add(ballsInBoxes[i][0], 1);
                    }
                    break;
                case 2: {
                        if (m_Box2_BallTypeToBallNumber.ContainsKey(ballsInBoxes[i][0]))
                            m_Box2_BallTypeToBallNumber[ballsInBoxes[i][0]]++;
                        else
                            m_Box2_BallTypeToBallNumber.Add(ballsInBoxes[i][0], 1);
                        // Dividing by 2f keeps the half: a value of 1 adds 0.5, where integer
                        // division would add 0.
                        totalWinnings += (ballsInBoxes[i][0]) / 2f;
                        box2Winnings += (ballsInBoxes[i][0]) / 2f;
                    }
                    break;
                case 3: {
                        if (m_Box3_BallTypeToBallNumber.ContainsKey(ballsInBoxes[i][0]))
                            m_Box3_BallTypeToBallNumber[ballsInBoxes[i][0]]++;
                        else
                            m_Box3_BallTypeToBallNumber.Add(ballsInBoxes[i][0], 1);
                        totalWinnings += ballsInBoxes[i][0];
                        box3Winnings += ballsInBoxes[i][0];
                    }
                    break;
                case 4: {
                        if (m_Box4_BallTypeToBallNumber.ContainsKey(ballsInBoxes[i][0]))
                            m_Box4_BallTypeToBallNumber[ballsInBoxes[i][0]]++;
                        else
                            m_Box4_BallTypeToBallNumber.Add(ballsInBoxes[i][0], 1);
                        totalWinnings += 3 * ballsInBoxes[i][0];
                        box4Winnings += 3 * ballsInBoxes[i][0];
                    }
                    break;
                case 5:{
                        if (m_Box5_BallTypeToBallNumber.ContainsKey(ballsInBoxes[i][0]))
                            m_Box5_BallTypeToBallNumber[ballsInBoxes[i][0]]++;
                        else
                            m_Box5_BallTypeToBallNumber.Add(ballsInBoxes[i][0], 1);
                        // Box 5 multiplies in int arithmetic before the result is added to the
                        // float total.
                        totalWinnings += 10 * ballsInBoxes[i][0];
                        box5Winnings += 10 * ballsInBoxes[i][0];
                    }
                    break;
            }
        }

        // Shows the whole chips that are paid: the fraction is dropped, as in the amount returned.
        total.text = "+" + ((int)totalWinnings).ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
        // Box 1 shows a fixed x0 because it pays nothing.
        box1.text = "x" + 0.ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
        // Box 2's sum is truncated on its own for this label; for example, 25.5 shows as x25.
        box2.text = "x" + ((int)box2Winnings).ToString("N0", System.Globalization.CultureInfo.CurrentCulture);
        box3.text = "x" + box3Winnings.ToString("N0", System.Globalization.CultureInfo.CurrentCulture); ;
        box4.text = "x" + box4Winnings.ToString("N0", System.Globalization.CultureInfo.CurrentCulture); ;
        box5.text = "x" + box5Winnings.ToString("N0", System.Globalization.CultureInfo.CurrentCulture); ;
        ShowNumberOfBallsOnResultWindowOfBox(m_Box1_BallTypeToBallNumber, m_Box1_BallSprites, m_Box1_BallNumberTexts);
        ShowNumberOfBallsOnResultWindowOfBox(m_Box2_BallTypeToBallNumber, m_Box2_BallSprites, m_Box2_BallNumberTexts);
        ShowNumberOfBallsOnResultWindowOfBox(m_Box3_BallTypeToBallNumber, m_Box3_BallSprites, m_Box3_BallNumberTexts);
        ShowNumberOfBallsOnResultWindowOfBox(m_Box4_BallTypeToBallNumber, m_Box4_BallSprites, m_Box4_BallNumberTexts);
        ShowNumberOfBallsOnResultWindowOfBox(m_Box5_BallTypeToBallNumber, m_Box5_BallSprites, m_Box5_BallNumberTexts);
        // Kept for OnFinish, which runs later, after the close animation.
        m_CachedWinnings = (int)totalWinnings;
        return (int) totalWinnings;
    }

    /// <summary>
    /// Fills slots in the dictionary's enumeration order, one slot per distinct value. A box with
    /// more than four distinct values returns early and shows no slots at all instead of running
    /// past the four slots. Each label is count, then x, then value, so three balls of 50 read "3
    /// x50". N0 adds the current culture's group separator, so 5000 shows as 5,000 in English
    /// cultures.
    /// </summary>
    void ShowNumberOfBallsOnResultWindowOfBox(Dictionary<int, int> ballTypeToBallNumber, Image[] boxBallSpriteRenderers, 
        Text[] textOfBalls)
    {
        List<int> keysToIterateThrough = new List<int>();

        if (ballTypeToBallNumber.Keys.Count > 4)
        {
            return;
        }

        int innerLoopCounter = 0;
        foreach (KeyValuePair<int, int> pair in ballTypeToBallNumber)
        {
            // This index stays below 4 because of the key-count check above.
            boxBallSpriteRenderers[innerLoopCounter].enabled = true;
            SetSpriteToBallColor(boxBallSpriteRenderers[innerLoopCounter], pair.Key);
            textOfBalls[innerLoopCounter].text = pair.Value.ToString("N0", 
                System.Globalization.CultureInfo.CurrentCulture) + " x" + pair.Key.ToString(
                    "N0", System.Globalization.CultureInfo.CurrentCulture);
            innerLoopCounter++;
        }
    }

    /// <summary>
    /// Casts the value to Pachinko_Ball.ballType and loads the matching pin_ball sprite. A value
    /// that matches none of the eight cases leaves the slot's sprite unchanged, even though the
    /// caller has already enabled it.
    /// </summary>
    void SetSpriteToBallColor(Image spriteToSet, int ballType)
    {
        switch ((Pachinko_Ball.ballType) ballType)
        {
            case Pachinko_Ball.ballType.ball_1:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_1);
                break;
            case Pachinko_Ball.ballType.ball_50:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_50);
                break;
            case Pachinko_Ball.ballType.ball_100:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_100);
                break;
            case Pachinko_Ball.ballType.ball_500:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_500);
                break;
            case Pachinko_Ball.ballType.ball_1000:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_1000);
                break;
            case Pachinko_Ball.ballType.ball_5000:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_5000);
                break;
            case Pachinko_Ball.ballType.ball_10000:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_10000);
                break;
            case Pachinko_Ball.ballType.ball_50000:
                spriteToSet.sprite = ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.pin_ball_50000);
                break;
        }
    }

    public void OnFinish()
    {
        // Enable all buttons again
        foreach (ButtonEvent button in FindObjectsOfType(typeof(ButtonEvent)))
        {
            button.enable = true;
        }

        // XP is granted only when the cached winnings are strictly above the current bet: 325
        // against a bet of 300 gains XP, while 300 against 300 does not.
        if (m_CachedWinnings > Pachinko.Instance.CurrentBet)
        {
            InGameManager.Instance.GainGamblerXP(AccountManager.Instance.CalculateGamblerXPGain(m_CachedWinnings));
        }

        // Finally, destroy the GO
        Destroy(gameObject);
        // Also set the Bet to 0 and the UIText
        Pachinko.Instance.SetCurrentBetTo(0);
        // These resets still run after Destroy above, because Unity removes the object only at the
        // end of the frame.
        Pachinko.Instance.SetBetTextTo(0);
    }
}
