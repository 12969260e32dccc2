/// <summary>
/// The player's running stake, shared through one lazily created instance.
/// </summary>
public class PlayerMeta
{
    private static PlayerMeta s_Instance;

    public int Bet;

    public static PlayerMeta Instance()
    {
        if (s_Instance == null)
        {
            s_Instance = new PlayerMeta();
        }
        return s_Instance;
    }
}
