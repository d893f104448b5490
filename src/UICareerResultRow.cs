using UnityEngine.UI;

// One match of the week's results: home team, score, away team.
public class UICareerResultRow : MonoBehaviourCached
{
	public Text labelHome;
	public Text labelScore;
	public Text labelAway;

	public void Setup(MatchUp matchup)
	{
		labelHome.text = TeamManager.Instance.GetTeam(matchup.homeTeamId).name;
		labelScore.text = string.Format("{0} - {1}", matchup.homeGoals, matchup.awayGoals);
		labelAway.text = TeamManager.Instance.GetTeam(matchup.awayTeamId).name;
	}
}
