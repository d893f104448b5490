/// <summary>
/// The two kinds of competition: a league or a cup.
/// </summary>
public static class CompetitionDefines
{
	public enum ECompetitionType
	{
		League,
		Cup
	}
}
