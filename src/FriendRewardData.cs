using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A row of the friend rewards list; IsTaken marks a reward the friend count has reached.
/// </summary>
public class FriendRewardData : VellerelScrollerData
{
    public string IndexText;
    public string ItemNameText;
    public bool IsTaken;
    public string FriendName;
    public Sprite ItemSprite;
    public UnityAction Action;
}
