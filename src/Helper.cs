using System.Globalization;
using UnityEngine;

/// <summary>
/// Small shared helpers for the interface.
/// </summary>
public static class Helper
{
    /// <summary>
    /// True on an iPhone with the tall notched screen (about 19.5:9), where the shop's tab strip
    /// must clear the notch.
    /// </summary>
    public static bool IsIphoneX
    {
        get
        {
            float longSide = Mathf.Max(Screen.width, Screen.height);
            float shortSide = Mathf.Min(Screen.width, Screen.height);
            return Application.platform == RuntimePlatform.IPhonePlayer && longSide / shortSide > 2.1f;
        }
    }

    /// <summary>
    /// A chip amount as whole chips with group separators, like the balance display: 0 gives "0",
    /// 12500 gives "12,500" in English.
    /// </summary>
    public static string GetPrice(float price)
    {
        return price.ToString("N0", CultureInfo.CurrentCulture);
    }
}
