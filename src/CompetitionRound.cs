/*
 * One round of a competition: its match-ups and whether they have been played.
 */
using System.Collections.Generic;

public class CompetitionRound
{
	public bool IsPlayed
	{
		get;
		set;
	}

	public List<MatchUp> MatchUps
	{
		get;
		set;
	} = new List<MatchUp>();
}
