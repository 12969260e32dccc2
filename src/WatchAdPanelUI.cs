/*
 * A confirmation dialog for rewarded ads. InitialisePanel must run first to find WatchAdPanel, its
 * MainText and its OK and No buttons. The Show methods set the text, record the ad type and open
 * the panel. Accepting hides the panel and asks AdsManager to play an ad; declining hides it and
 * resets the ad timer. ShowAdReward later uses the recorded type: Watch generates and shows a
 * Common reward, while Buff does nothing here.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WatchAdPanelUI : GameUIPanel {

    enum AdType
    {
        Buff,
        Watch
    }
    private static WatchAdPanelUI s_Instance;
    public GameObject AdPanelObj;

    private TextMeshProUGUI m_DescriptionText;
    private AdType m_CurrentAdType;

    public static WatchAdPanelUI Instance
    {
        get
        {
            // Created on first access, but AdPanelObj and m_DescriptionText stay null until
            // InitialisePanel runs.
            if (s_Instance == null)
            {
                s_Instance = new WatchAdPanelUI();
            }
            return s_Instance;
        }
    }

    public override void InitialisePanel(Transform transform)
    {
        AdPanelObj = transform.Find("WatchAdPanel").gameObject;
        m_DescriptionText = AdPanelObj.transform.Find("MainText").GetComponent<TextMeshProUGUI>();     

        SetMethod(AdPanelObj.transform.Find("OkBtn").GetComponent<Button>(), AcceptAd);
        SetMethod(AdPanelObj.transform.Find("NoBtn").GetComponent<Button>(), DeclineAd);
    }

    void AcceptAd()
    {
        AdPanelObj.SetActive(false);
        AdsManager.Instance.ShowAdPlacement(m_CurrentAdType != AdType.Watch); //assuming if not a watching an ad - its a buffAd.
    }

    void DeclineAd()
    {
        AdPanelObj.SetActive(false);
        AdsManager.Instance.ResetAdTimer();
    }

    public void ShowBuffAdConfirmation()
    {
        m_DescriptionText.text = "Would you like to watch an ad for a reward?";
        m_CurrentAdType = AdType.Buff;
        AdPanelObj.SetActive(true);
    }

    public void ShowWatchAdConfirmation()
    {
        m_DescriptionText.text = "Would you like to watch an ad for a reward?";
        m_CurrentAdType = AdType.Watch;
        AdPanelObj.SetActive(true);
    }

    public void ShowAdReward()
    {
        switch(m_CurrentAdType)
        {
            case AdType.Buff:
                // AdsManager activates the buff advert's buff.
                break;
            case AdType.Watch:
                // The Watch reward is generated at Common rarity and passed straight to the reward
                // UI.
                RewardManager.Instance.ShowRewardUI(RewardManager.Instance.GenerateReward(1, RewardManager.Rarity.Common));
                break;
        }
    }
}
