/// <summary>
/// Plain holder for one session's spending and earnings totals.
/// </summary>
public class GameSessionStatistics
{
   public int TotalSpent;
   public float TotalEarnings;
   public int CurrentEarnings;

   public GameSessionStatistics()
   {

   }
}
