/// <summary>
/// Comparison functions for List.Sort that order players ascending by best position, current
/// position (both in enum order, GK first, Reserve last), pitch index or bench index.
/// </summary>
public static class FormationPositionHelper
{
	public static int BestPositionSort(PlayerData a, PlayerData b)
	{
		return a.BestPosition.CompareTo(b.BestPosition);
	}

	public static int CurrentPositionSort(PlayerData a, PlayerData b)
	{
		return a.DynamicInfo.CurrentPosition.CompareTo(b.DynamicInfo.CurrentPosition);
	}

	public static int PitchIndexSort(PlayerData a, PlayerData b)
	{
		return a.DynamicInfo.PitchIndex.CompareTo(b.DynamicInfo.PitchIndex);
	}

	public static int BenchedIndexSort(PlayerData a, PlayerData b)
	{
		return a.DynamicInfo.BenchIndex.CompareTo(b.DynamicInfo.BenchIndex);
	}
}
