/*
 * Models one betting spot on the roulette table and handles placing chips on it. A spot is either
 * a single coloured number or a set of numbers. A bet is checked against the table maximum and the
 * account balance, then added to the slot and to the shared Roulette.Instance state. The new total
 * is pushed to BetPanel, and the slot's whole bet is redrawn as a pile of coin images on its
 * button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RouletteSlot
{
    public enum SlotType
    {
        SingleNumber,
        SetNumbers
    }

    public enum SlotColour
    {
        Red,
        Black
    }

    /// <summary>
    /// Parent for the coin images, so it must be assigned before any bet is added.
    /// </summary>
    public Button NumberButton;
    public int Bet;
    public int PreviousBet;
    public bool Won;
    public SlotType Type;
    public SlotColour Colour;
    public int Number;
    /// <summary>
    /// Set only by the set-number constructor; single-number slots leave it null.
    /// </summary>
    public int[] NumberSet;
    /// <summary>
    /// Coin images currently shown on the button; its count also sets each new coin's offset.
    /// </summary>
    private Stack<GameObject> m_Stack = new Stack<GameObject>();

    public RouletteSlot(SlotType type, SlotColour col, int num)
    {
        Type = type;
        Colour = col;
        Number = num;
        Bet = 0;
    }

    public RouletteSlot(SlotType type, int[] numSet)
    {
        Type = type;
        NumberSet = numSet;
        Bet = 0;
    }

    public void AddBet()
    {
        // Bets are ignored unless the table is idle.
        if (!Roulette.Instance.IsIdle)
        {
            return;
        }
        switch (Roulette.Instance.CurrentRule)
        {
            case Roulette.Rule.DalretraRules:
                // Under DalretraRules a set-number bet first clears every previously selected
                // slot.
                if (Type == SlotType.SetNumbers)
                {
                    Roulette.Instance.ClearSelectedSlots();
                }
                break;
            case Roulette.Rule.NormalRules:
                break;
        }

        // Both limits test the running total plus the chip about to be placed; with Max 100,
        // TotalBet 90 and a 25 chip, 115 exceeds the max and nothing changes.
        if (Roulette.Instance.CurrentChosenCoin + Roulette.Instance.TotalBet > Roulette.Instance.Details.Max)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure,
                "Max bet on this table reached!", 2);
            return;
        }
        else if (Roulette.Instance.CurrentChosenCoin + Roulette.Instance.TotalBet > AccountManager.Instance.Balance)
        {
            NotificationManager.Instance.CreateAndEnqueueNotification(Notification.NotificationType.Failure,
                "Not enough balance!", 2);
            return;
        }

        Bet += Roulette.Instance.CurrentChosenCoin;
        AudioManager.Instance.PlayImmediateEffect(ResourcesManager.GameAudio.Casino_SFX_Roulette_PlaceChips);
        Roulette.Instance.TotalBet += Roulette.Instance.CurrentChosenCoin;
        // SelectedSlots holds each slot at most once, however many chips it receives.
        if (!Roulette.Instance.SelectedSlots.Contains(this))
        {
            Roulette.Instance.SelectedSlots.Add(this);
        }

        BetPanel.SetTotalBet(Roulette.Instance.TotalBet);
        Roulette.Instance.BettingLogic();
        AddCoin(Roulette.Instance.CurrentChosenCoin);
    }

    public void AddRepeatBet(int amount)
    {
        Bet += amount;
        Roulette.Instance.TotalBet += Bet;
        if (!Roulette.Instance.SelectedSlots.Contains(this))
        {
            Roulette.Instance.SelectedSlots.Add(this);
        }

        BetPanel.SetTotalBet(Roulette.Instance.TotalBet);
        Roulette.Instance.BettingLogic();
        AddCoin(Bet);
    }

    private void AddCoin(int amount)
    {
        // The pile is rebuilt from the slot's full Bet every time, so existing coins are removed
        // first.
        DestroyCoins();
        List<Sprite> pile;
        pile = CoinManager.Instance.GetPile(Bet);
        for (int i = 0; i < pile.Count; i++)
        {
            var coin = new GameObject("Coin");
            Image img = coin.AddComponent<Image>();
            img.sprite = pile[i];
            coin.transform.SetParent(NumberButton.transform);
            img.raycastTarget = false;
            m_Stack.Push(coin);
            RectTransform trans = coin.GetComponent<RectTransform>();

            // The divided number is the coin size
            float offsetPos = 25.0f * Screen.width / 1375.0f;
            float pos = m_Stack.Count - 1;
            trans.offsetMin = new Vector2(-offsetPos + pos, -offsetPos + pos);
            trans.offsetMax = new Vector2(offsetPos + pos, offsetPos + pos);
        }
    }

    public void Clear()
    {
        // Resets only this slot; Roulette's TotalBet and SelectedSlots are not changed here.
        Bet = 0;
        DestroyCoins();
    }

    private void DestroyCoins()
    {
        // Unity defers the actual destruction to the end of the frame, but popping empties the
        // stack at once.
        while (m_Stack.Count != 0)
        {
            UnityEngine.Object.Destroy(m_Stack.Pop());
        }
    }
}
