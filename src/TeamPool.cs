using System.Collections.Generic;

// A league's group of teams.
public class TeamPool
{
	public List<FullTeamData> Teams
	{
		get;
		set;
	} = new List<FullTeamData>();
}
