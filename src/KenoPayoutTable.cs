using System.Collections.Generic;
using UnityEngine;

/// <summary>
///  Defines what the player is meant to receive form a hit, per catch.
/// </summary>
public class KenoPayoutTable
{
    Dictionary<int, int> PayoutDic;

    // Array of payouts per hit;
    // [0] is the 0 hit payout etc
    public KenoPayoutTable(int[] payouts)
    {
        // Keys are hit counts 0..payouts.Length-1, each mapped to its multiplier.
        PayoutDic = new Dictionary<int, int>();
        for (int i = 0; i < payouts.Length; i++)
        {
            PayoutDic.Add(i, payouts[i]);
        }
    }

    /// <summary>
    /// Returns the Nx where N represents the amount to be multiplied by.
    /// </summary>
    /// <param name="hits">Number of hits</param>
    /// <returns>Factor to bet multiplier</returns>
    public int GetPayout(int hits)
    {
        if (hits < PayoutDic.Count)
            return PayoutDic[hits];
        return 0;
    }

    public int GetCount()
    {
        return PayoutDic.Count;
    }
}
