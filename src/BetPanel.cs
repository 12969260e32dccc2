/*
 * Drives a five-chip betting panel. Awake finds child controls by name, and Setup gives each chip
 * a coin sprite and a click handler and fills the min and max labels. SetTotalBet shows the
 * running bet and disables chips that would push it past the maximum. Buttons, coins, selection,
 * label, total and max are static, so all instances share them and SetTotalBet needs no instance.
 * Setup must run after Awake and before SetTotalBet, because Check reads the coins that Setup
 * creates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using System.Globalization;

public class BetPanel : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake from children named Bet0 to Bet4, and each index matches the coin at the
    /// same index in s_Coins.
    /// </summary>
    private static readonly Button[] s_ChipButtons = new Button[5];

    private Text m_MinBetAllowed;
    private Text m_MaxBetAllowed;
    private static Text s_CurrentBet;
    private static Image s_Selection;

    private static readonly Coin[] s_Coins = new Coin[5];

    private static int s_Max;
    private static int s_TotalBet;

    public Button[] GetButtons { get { return s_ChipButtons; } }

	// Use this for initialization
	private void Awake ()
    {
        // Children are matched by exact name, and an inactive child is not returned by this call,
        // so its field stays unset.
        RectTransform[] transforms = GetComponentsInChildren<RectTransform>();
		for(int i = 0; i < transforms.Length; ++i)
        {
            if (transforms[i].transform.name == "Selection")
            {
                s_Selection = transforms[i].GetComponent<Image>();
                // With sizeDelta at zero, the highlight's size equals the area spanned by its
                // anchors.
                transforms[i].sizeDelta = Vector2.zero;
            }
            if (transforms[i].transform.name == "Bet0")
            {
                s_ChipButtons[0] = transforms[i].GetComponent<Button>();
            }
            else if (transforms[i].transform.name == "Bet1")
            {
                s_ChipButtons[1] = transforms[i].GetComponent<Button>();
            }
            else if (transforms[i].transform.name == "Bet2")
            {
                s_ChipButtons[2] = transforms[i].GetComponent<Button>();
            }
            else if (transforms[i].transform.name == "Bet3")
            {
                s_ChipButtons[3] = transforms[i].GetComponent<Button>();
            }
            else if (transforms[i].transform.name == "Bet4")
            {
                s_ChipButtons[4] = transforms[i].GetComponent<Button>();
            }
            else if (transforms[i].transform.name == "CurrentBet")
            {
                s_CurrentBet = transforms[i].GetComponent<Text>();
            }
            else if(transforms[i].transform.name == "Min")
            {
                m_MinBetAllowed = transforms[i].GetComponent<Text>();
            }
            else if (transforms[i].transform.name == "Max")
            {
                m_MaxBetAllowed = transforms[i].GetComponent<Text>();
            }
        }
    }

    public void Setup(int[] allowedChips, UnityAction[] methodsForChips, int min, int max, bool showSelection = true)
    {
        if(allowedChips.Length != 5 || methodsForChips.Length != 5)
        {
            Debug.LogError("We need 5 chips and methods, not 4 not 6... 5!");
        }

        for(int i = 0; i < s_ChipButtons.Length; ++i)
        {
            // Each chip value becomes a Coin, whose sprite is shown here and whose Amount is later
            // used by Check.
            s_Coins[i] = new Coin(allowedChips[i]);
            Sprite sprite = s_Coins[i].Sprite;
            s_ChipButtons[i].image.sprite = sprite;

            int index = i;
            // SetButtonMethod clears old listeners first, so calling Setup again replaces handlers
            // rather than stacking them.
            SetButtonMethod(s_ChipButtons[index], methodsForChips[index]);
        }

        s_Max = max;
        // N0 adds group separators and no decimals, so 25000 shows as 25,000 under an English
        // culture.
        m_MinBetAllowed.text = string.Empty + min.ToString("N0", CultureInfo.CurrentCulture);
        m_MaxBetAllowed.text = string.Empty + max.ToString("N0", CultureInfo.CurrentCulture);
        // When no child is named Selection this stays null, and showSelection has no effect.
        if (s_Selection != null)
            s_Selection.gameObject.SetActive(showSelection);
    }

    public static void SetTotalBet(int totalBet)
    {
        s_TotalBet = totalBet;
        s_CurrentBet.text = string.Empty + s_TotalBet.ToString("N0", CultureInfo.CurrentCulture); ;

        // Re-evaluates which chips still fit under the maximum with the new total.
        Check();
    }

    public void SetActiveSelection(Button button)
    {
        if (!s_Selection.gameObject.activeSelf)
        { s_Selection.gameObject.SetActive(true); }
        // Moves the highlight onto the given chip, switching it on first if Setup left it hidden.
        s_Selection.transform.position = button.transform.position;
    }

    public IEnumerator DelayedSetActiveSelection(Button button)
    {
        // Waits until the end of the frame before reading the button's position, and must be run
        // through StartCoroutine.
        yield return new WaitForEndOfFrame();
        if (!s_Selection.gameObject.activeSelf)
        { s_Selection.gameObject.SetActive(true); }
        s_Selection.transform.position = button.transform.position;
    }

    private void SetButtonMethod(Button button, UnityAction action)
    {
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(action);
    }

    private static void Check()
    {
        for (int i = 0; i < s_ChipButtons.Length; ++i)
        {
            // A chip stays clickable only if adding it keeps the bet within s_Max. With max 1000
            // and total 900, a 100 chip gives 1000 and stays on, while a 500 chip gives 1400 and
            // is disabled.
            s_ChipButtons[i].interactable = s_Coins[i].Amount + s_TotalBet <= s_Max;
        }
    }
}
