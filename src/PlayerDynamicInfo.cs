/// <summary>
/// What changes about a player during a career: his place in the formation, injuries, cards and
/// records.
/// </summary>
public class PlayerDynamicInfo
{
	public FormationData.EFormationPosition CurrentPosition
	{
		get;
		set;
	} = FormationData.EFormationPosition.Reserve;

	public bool IsInjured
	{
		get;
		set;
	}

	public FormationData.EPlayerCard Card
	{
		get;
		set;
	}

	// Null while the player has none.
	public PlayerRecords Records
	{
		get;
		set;
	}

	public int PitchIndex
	{
		get;
		set;
	}

	public int BenchIndex
	{
		get;
		set;
	}

	// Added to every stat; 0 leaves the stats as they are.
	public int StatsModifier
	{
		get;
		set;
	}

	public int GetStatsModification(int stat)
	{
		return stat + StatsModifier;
	}
}
