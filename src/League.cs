/// <summary>
/// Division and sub-division indexes that RankToLeague computes from a rank.
/// </summary>
public struct League
{
   public int Division { get; set; }
   public int SubDivision { get; set; }
}
