/// <summary>
/// A row of the alert messages list.
/// </summary>
public class AlertMessageData : VellerelScrollerData
{
    public string MessageText;
    public bool Seen;
}
