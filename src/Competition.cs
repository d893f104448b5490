/*
 * Holds a competition's type, short name, team pools and rounds, both lists starting empty.
 * GetLastPlayedRound scans Rounds from the end for the latest round marked played.
 */
using System.Collections.Generic;

public class Competition
{
	public CompetitionDefines.ECompetitionType CompetitionType
	{
		get;
		set;
	}

	public string ShortName
	{
		get;
		set;
	}

	public List<TeamPool> TeamPools
	{
		get;
		set;
	} = new List<TeamPool>();

	public List<CompetitionRound> Rounds
	{
		get;
		set;
	} = new List<CompetitionRound>();

	/// <summary>
	/// Null before the first round is played.
	/// </summary>
	public CompetitionRound GetLastPlayedRound()
	{
		return Rounds.FindLast((round) => round.IsPlayed);
	}
}
