/*
 * Holds the one shared team list behind Instance. GetTeam finds a team by id, giving null when
 * none matches and the first when ids repeat. GetAvailableFormations lists every EFormationType.
 */
using System;
using System.Collections.Generic;

public class TeamManager
{
	public static TeamManager Instance
	{
		get;
	} = new TeamManager();

	public List<FullTeamData> teams = new List<FullTeamData>();

	public FormationData.EFormationType[] GetAvailableFormations()
	{
		return (FormationData.EFormationType[])Enum.GetValues(typeof(FormationData.EFormationType));
	}

	public FullTeamData GetTeam(int id)
	{
		return teams.Find((team) => team.id == id);
	}
}
