/// <summary>
/// One match: both teams by id and the goals each scored.
/// </summary>
public class MatchUp
{
	public int homeTeamId;
	public int awayTeamId;
	public int homeGoals;
	public int awayGoals;
}
