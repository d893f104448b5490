/// <summary>
/// A player's name, age, nine skill stats, best position and career info that changes. GetSkillSum
/// adds the nine raw stats without passing them through GetStatsModification, so nine stats of 60
/// give 540. GetFullName with shortFirstName keeps only the first name's first letter.
/// </summary>
public class PlayerData
{
	public string firstName;
	public string lastName;
	public int age;

	public int speed;
	public int strength;
	public int stamina;
	public int tackling;
	public int technique;
	public int passing;
	public int shooting;
	public int heading;
	public int mentality;

	public FormationData.EFormationPosition BestPosition
	{
		get;
		set;
	}

	public PlayerDynamicInfo DynamicInfo
	{
		get;
		set;
	} = new PlayerDynamicInfo();

	/// <summary>
	/// With shortFirstName only the first name's initial: "J. Smith".
	/// </summary>
	public string GetFullName(bool shortFirstName)
	{
		return string.Format("{0} {1}", (shortFirstName)? firstName.Substring(0, 1) + "." : firstName, lastName);
	}

	public int GetSkillSum()
	{
		return speed + strength + stamina + tackling + technique + passing + shooting + heading + mentality;
	}
}
