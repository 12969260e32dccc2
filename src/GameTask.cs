/*
 * Base for quest tasks tied to playing or winning casino games. It stores a float target and
 * counter plus the required game kind, and CheckType tells subclasses whether an event sender's
 * type matches that kind.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class GameTask : CasinoTask
{
    /// <summary>
    /// The numeric values do not line up with GameManager.CasinoGame, so matching goes through
    /// runtime types, not casts.
    /// </summary>
    public enum GameType
    {
        Any,
        Slots,
        Roullete,
        Yacht,
        Keno,
        WheelofFortune,
        Blackjack,
        Poker,
        Bingo,
        Pachinko,
        Lotto,
        Pinball
    }

    public float Target;
    public float Progress = 0;
    protected GameType p_GameType;

    public GameTask(int taskCount, GameType type)
    {
        Target = taskCount;
        p_GameType = type;
    }

    /// <summary>
    /// Compares the type with each game singleton's runtime type and returns true only when the
    /// stored kind also matches; for example, a Keno sender with p_GameType Slots returns false.
    /// </summary>
    protected bool CheckType(Type type)
    {
        bool result = false;
        result = type == Slots.Instance.GetType() && p_GameType == GameType.Slots;
        if (result) return true;
        result = type == Roulette.Instance.GetType() && p_GameType == GameType.Roullete;
        if (result) return true;
        result =  type == Yacht.Instance.GetType() && p_GameType == GameType.Yacht;
        if (result) return true;
        result = type == Keno.Instance.GetType() && p_GameType == GameType.Keno;
        if (result)return true;
        result = type == Blackjack.Instance.GetType() && p_GameType == GameType.Blackjack;
        if (result) return true;
        result =  type == Lotto.Instance.GetType() && p_GameType == GameType.Lotto;
        if (result)return true;
        result =  type == Poker.Instance.GetType() && p_GameType == GameType.Poker;
        if (result) return true;
        result = type == Bingo.Instance.GetType() && p_GameType == GameType.Bingo;
        if (result) return true;
        result = type == Pinball.Instance.GetType() && p_GameType == GameType.Pinball;
        if (result)return true;
        result = type == Pachinko.Instance.GetType() && p_GameType == GameType.Pachinko;
        if (result) return true;
        // Any has no branch here, so it never matches.
        result =  type == WheelOfFortune.Instance.GetType() && p_GameType == GameType.WheelofFortune;

        return result;
    }
}
