using UnityEngine.Events;

/// <summary>
/// A row of the characters list; CharacterIndex indexes CharacterManager.CharacterList.
/// </summary>
public class CharacterItemData : VellerelScrollerData
{
    public string CharacterName;
    public int CharacterIndex;
    public UnityAction Action;
}
