/*
 * Fills a player detail panel with the name, a position badge, nine skill values, a goalkeeper or
 * outfield stat block, and the player view. The extra info label shows best position and age. When
 * the player has match records, a coroutine instead alternates that text every three seconds with
 * a played, goals and assists summary. Setup can be repeated because it stops the previous
 * alternation first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerInfo : MonoBehaviourCached
{
	public Text labelPosition;
	public Text labelName;
	public Text labelExtraInfo;
	public Image imagePositionBg;
	public Text[] labelsSkill;
	public UIPlayerView playerView;
	public GameObject gkStat;
	public GameObject nonGKStat;
	
	public void Setup(PlayerData playerData, FullTeamData teamData)
	{
		labelName.text = playerData.GetFullName(true);
		
		// display best position by default and current position when player is on formation
		if (playerData.DynamicInfo.CurrentPosition != FormationData.EFormationPosition.Reserve)
		{
			labelPosition.text = playerData.DynamicInfo.CurrentPosition.ToString();
			labelPosition.color = Color.white;
			imagePositionBg.color = FormationColors.GetColor(playerData.DynamicInfo.CurrentPosition);
		}
		else
		{
			// Reserves show the best position as colored text on a white badge, the inverse of the
			// on-formation case.
			labelPosition.text = playerData.BestPosition.ToString();
			labelPosition.color = FormationColors.GetColor(playerData.BestPosition);
			imagePositionBg.color = Color.white;
		}

		// Labels are filled by fixed index from speed to mentality, so the array must hold exactly
		// nine entries in that order.
		if (labelsSkill.Length != 9)
			throw new UnityException("Need 9 labels for skills!");

		var playerDynamic = playerData.DynamicInfo;
		labelsSkill[0].text = playerDynamic.GetStatsModification(playerData.speed).ToString();
		labelsSkill[1].text = playerDynamic.GetStatsModification(playerData.strength).ToString();
		labelsSkill[2].text = playerDynamic.GetStatsModification(playerData.stamina).ToString();
		labelsSkill[3].text = playerDynamic.GetStatsModification(playerData.tackling).ToString();
		labelsSkill[4].text = playerDynamic.GetStatsModification(playerData.technique).ToString();
		labelsSkill[5].text = playerDynamic.GetStatsModification(playerData.passing).ToString();
		labelsSkill[6].text = playerDynamic.GetStatsModification(playerData.shooting).ToString();
		labelsSkill[7].text = playerDynamic.GetStatsModification(playerData.heading).ToString();
		labelsSkill[8].text = playerDynamic.GetStatsModification(playerData.mentality).ToString();
		
		gkStat.SetActive(playerData.DynamicInfo.CurrentPosition == FormationData.EFormationPosition.GK);
		// Driven by gkStat's own state, so exactly one of the two blocks is active.
		nonGKStat.SetActive(!gkStat.activeSelf);
		
		playerView.Setup(playerData, teamData);
		
		StopAllCoroutines();
		// A position with age 24 gives "<position>, 24"; an age of zero or less leaves only the
		// position.
		var text1 = string.Format("{0}{1}{2}", playerData.BestPosition.ToString(),
		                          (playerData.age > 0)?  ", " : string.Empty,
		                          (playerData.age > 0)?  playerData.age.ToString() : string.Empty);

		if (playerData.DynamicInfo.Records != null)
		{
			var records = playerData.DynamicInfo.Records;
			StartCoroutine(ExtraInfoRoutine(text1, string.Format("P{0} G{1} A{2}", records.matchesPlayed, records.goalsScored, records.assists), 3.0f));
		}
		else
			labelExtraInfo.text = text1;
	}
	
	private IEnumerator ExtraInfoRoutine(string text1, string text2, float delay)
	{
		// Starts false so the records summary, such as P12 G5 A3, shows first; the loop ends only
		// when the coroutine is stopped.
		var useText1 = false;
		while (true)
		{
			labelExtraInfo.text = (useText1)? text1 : text2;
			useText1 = !useText1;
			yield return new WaitForSeconds(delay);
		}
	}
}
