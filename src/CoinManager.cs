/*
 * Breaks an integer amount into a pile of coin sprites, and looks up the sprite for a single
 * denomination. GetPile picks greedily from m_ChipDenominators, largest first, and resolves each
 * pick through GetSprite, which asks ResourcesManager for the matching texture. CoinManager is
 * created lazily as one shared instance, and Coin uses it to attach a sprite to its value.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinManager
{
    /// <summary>
    /// Each member's numeric value is the coin's face value, the same values held in
    /// m_ChipDenominators.
    /// </summary>
    public enum CoinType
    {
        Coin1 = 1,
        Coin5 = 5,
        Coin10 = 10,
        Coin15 = 15,
        Coin20 = 20,
        Coin25 = 25,
        Coin50 = 50,
        Coin75 = 75,
        Coin100 = 100,
        Coin150 = 150,
        Coin200 = 200,
        Coin500 = 500,
        Coin1000 = 1000,
        Coin5000 = 5000,
        Coin10000 = 10000,
        Coin50000 = 50000,
        Coin100000 = 100000,
        Coin500000 = 500000,
        Coin1000000 = 1000000,
        Coin10000000 = 10000000
    }

    private static CoinManager s_Instance;
    /// <summary>
    /// Must stay in ascending order, since GetPile walks it from the last index down. The leading 1
    /// lets any positive amount be matched exactly.
    /// </summary>
    private int[] m_ChipDenominators = new int[] { 1, 5, 10, 15, 20, 25, 50, 75,
        100, 150, 200, 500, 1000, 5000, 10000, 50000, 100000, 500000, 1000000, 10000000 };

    public static CoinManager Instance
    {
        get
        {
            // Created on first access; later calls return the same object.
            if (s_Instance == null)
            {
                //singleton is here
                s_Instance = new CoinManager();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Returns an empty list when amount is zero or negative, because the loop never runs.
    /// </summary>
    public List<Sprite> GetPile(int amount)
    {
        List<Sprite> result = new List<Sprite>();
        int pileTotal = 0;
        // Starts at the largest denomination.
        int denomIndex = m_ChipDenominators.Length - 1;
        // Example: for 230, 200 is added first. Adding 50, 75, 100 or 150 would overshoot, so the
        // index moves down until 25 fits (225). Then 20, 15 and 10 overshoot, and 5 completes 230,
        // giving 200, 25, 5. The index cannot fall below zero for a positive amount, because the 1
        // denomination always still fits while pileTotal is below amount.
        while (pileTotal < amount)
        {
            //check so potential new result does not exceed original amount
            if (pileTotal + m_ChipDenominators[denomIndex] <= amount)
            {
                pileTotal += m_ChipDenominators[denomIndex];
                result.Add(GetSprite(m_ChipDenominators[denomIndex]));
            }
            else
            {
                //if 50 fit 3 times and pileTotal is 200, then continue checking decreasingly
                denomIndex--;
            }
        }

        return result;
    }

    public Sprite GetSprite(int amount)
    {
        // Cases must match the entries in m_ChipDenominators so that every pile entry gets its own
        // texture.
        switch (amount)
        {
            case 1:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin1);
            case 5:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin5);
            case 10:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin10);
            case 15:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin15);
            case 20:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin20);
            case 25:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin25);
            case 50:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin50);
            case 75:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin75);
            case 100:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin100);
            case 150:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin150);
            case 200:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin200);
            case 500:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin500);
            case 1000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin1000);
            case 5000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin5K);
            case 10000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin10k);
            case 50000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin50k);
            case 100000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin100k);
            case 500000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin500k);
            case 1000000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin1m);
            case 10000000:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin10m);
            // Any other value, including zero or a negative number, falls back to the 1-coin
            // sprite.
            default:
                return ResourcesManager.Instance.GetSprite(ResourcesManager.GameTexture.coin1);
        }
    }
}

/// <summary>
/// Pairs a value with its sprite, resolved once in the constructor. Later changes to Amount do not
/// update Sprite.
/// </summary>
public class Coin
{
    public Sprite Sprite;
    public int Amount;

    public Coin(int amount)
    {
        Amount = amount;
        Sprite = CoinManager.Instance.GetSprite(amount);
    }
}
