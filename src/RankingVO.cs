/// <summary>
/// One leaderboard row.
/// </summary>
public class RankingVO
{
	public int Rank;
	public string Fbuid;
	public string Name;
	public int Score;

	/// <summary>
	/// Copies each argument unchanged into its field.
	/// </summary>
	public RankingVO(int rank, string fbuid, string name, int score)
	{
		Rank = rank;
		Fbuid = fbuid;
		Name = name;
		Score = score;
	}
}
