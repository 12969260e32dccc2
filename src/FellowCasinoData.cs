using UnityEngine.Events;

/// <summary>
/// A row of the fellow casinos list.
/// </summary>
public class FellowCasinoData : VellerelScrollerData
{
    public string NameText;
    public UnityAction Listener;
}
