/*
 * A team's id, name, default formation and kit colour, white unless set.
 */
using UnityEngine;

public class FullTeamData
{
	public int id;
	public string name;
	public FormationData.EFormationType defaultFormation;
	public Color kitColor = Color.white;
}
