using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded adverts. While the player builds, a buff advert is offered every few minutes of
/// game time; the shop's watch-ad button offers the plain one. A watched advert counts towards the
/// advert quest, locks the shop button for its cooldown and gives the advert's reward.
/// </summary>
public class AdsManager
{
    /// <summary>
    /// The game's id on the Unity Ads dashboard; none is set here, so a store build fills it in.
    /// </summary>
    private const string ADS_GAME_ID = "";
    private const string REWARDED_PLACEMENT = "rewardedVideo";
    /// <summary>
    /// Seconds of building between two buff advert offers.
    /// </summary>
    private const float AD_OFFER_INTERVAL = 300f;

    private static AdsManager s_Instance;

    private float m_AdTimer;
    private bool m_OfferPending;
    private int m_AdsWatched;

    private AdsManager()
    {
    }

    public static AdsManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AdsManager();
            }

            return s_Instance;
        }
    }

    public void Init()
    {
        Advertisement.Initialize(ADS_GAME_ID, false);
        ResetAdTimer();
    }

    /// <summary>
    /// Runs in the building state only. Once the interval has passed, the buff advert is offered
    /// as soon as the advert prompt is free; the timer then waits for the player's answer.
    /// </summary>
    public void Update()
    {
        if (m_OfferPending)
        {
            return;
        }

        m_AdTimer += Time.deltaTime;
        if (m_AdTimer >= AD_OFFER_INTERVAL && !WatchAdPanelUI.Instance.AdPanelObj.activeSelf)
        {
            m_OfferPending = true;
            WatchAdPanelUI.Instance.ShowBuffAdConfirmation();
        }
    }

    /// <summary>
    /// Shows a rewarded advert. A buff advert activates a random buff when watched to the end; the
    /// plain advert gives the watch-ad reward.
    /// </summary>
    public void ShowAdPlacement(bool buffAd)
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = result => HandleShowResult(result, buffAd);
        Advertisement.Show(REWARDED_PLACEMENT, options);
    }

    /// <summary>
    /// Starts the wait for the next buff advert offer from zero.
    /// </summary>
    public void ResetAdTimer()
    {
        m_AdTimer = 0f;
        m_OfferPending = false;
    }

    private void HandleShowResult(ShowResult result, bool buffAd)
    {
        ResetAdTimer();
        if (result != ShowResult.Finished)
        {
            Debug.Log("Advert not watched to the end: " + result);
            return;
        }

        m_AdsWatched++;
        QuestManager.Instance.AdvertListener(this, m_AdsWatched);
        TopPanelUI.Instance.StartAdsCooldown();

        if (buffAd)
        {
            BuffManager.Instance.GenerateAndActivateRandomBuff();
        }
        else
        {
            WatchAdPanelUI.Instance.ShowAdReward();
        }
    }
}
