public static class FormationData
{
	public enum EFormationType
	{
		T442,
		T433,
		T352,
		T4231,
		T3412
	}

	// In team order: goal, defence, midfield, attack, then the bench.
	public enum EFormationPosition
	{
		GK,
		LB,
		CB,
		RB,
		DM,
		LM,
		CM,
		RM,
		AM,
		LW,
		RW,
		ST,
		Reserve
	}

	public enum EPlayerCard
	{
		None,
		Yellow,
		Red
	}

	/// <summary>
	/// "4-4-2" for T442: the type's digits joined by dashes.
	/// </summary>
	public static string GetNameFromType(EFormationType type)
	{
		return string.Join("-", type.ToString().Substring(1).ToCharArray());
	}
}
