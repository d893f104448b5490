/// <summary>
/// A player's counts of matches played, goals scored and assists.
/// </summary>
public class PlayerRecords
{
	public int matchesPlayed;
	public int goalsScored;
	public int assists;
}
