/*
 * Shows the last played round of a competition as groups of result rows stacked in a scroll view.
 * Matchups are bucketed by the index of the team pool that contains the home team. Each bucket
 * becomes one UIWeekResultGroup, whose own height sets the next group's offset. The shared
 * background is requested while the panel is shown and released when it is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIWeekResults : MonoBehaviourCached
{
	public Text labelHeader;
	public UIWeekResultGroup firstRow;
	public RectTransform rowParent;
	public ScrollRect scrollRect;
	public GameObject arrowUp;
	public GameObject arrowDown;
	public UISharedBg sharedBg;
	
	public float spacing = 4.0f;

	private bool needsArrows;

	void OnDisable()
	{
		sharedBg.RequestHide();
	}

	public void Show(Competition competition)
	{
		for (int i = 1; i < rowParent.childCount; ++i)
			Destroy(rowParent.GetChild(i).gameObject);
		
		firstRow.gameObjectCached.SetActive(false);

		labelHeader.text = "RESULTS";
		var rowPos = Vector2.zero;
		var isLeague = competition.CompetitionType == CompetitionDefines.ECompetitionType.League;
		
		var matchupsPerGroup = new Dictionary<int, List<MatchUp>>();
		var lastRound = competition.GetLastPlayedRound();
		foreach (var matchup in lastRound.MatchUps)
		{
			var teamPool = competition.TeamPools.Find((pool) =>
			{
				return pool.Teams.Find((t) => 
				{ 
					return t.id == matchup.homeTeamId; 
				}) != null;
			});

			var groupIndex = competition.TeamPools.IndexOf(teamPool);
			
			// Matchups from the same pool end up in one list, in round order.
			if (matchupsPerGroup.ContainsKey(groupIndex))
				matchupsPerGroup[groupIndex].Add(matchup);
			else
				matchupsPerGroup.Add(groupIndex, new List<MatchUp>() {matchup});
		}
		
		UIWeekResultGroup group = null;
		foreach (var pair in matchupsPerGroup)
		{
			// Create new group UI
			if (group == null)
			{
				group = Instantiate(firstRow);
				group.rectTransform.SetParent(rowParent);
				group.transform.localScale = Vector3.one;
				group.gameObjectCached.SetActive(true);
			}
			
			// Format header
			var header = (isLeague)? string.Format("GROUP {0}", System.Convert.ToChar(65+pair.Key)) : competition.ShortName;
			
			// Setup newly created group
			group.Setup(header, pair.Value);
			group.rectTransform.anchoredPosition = rowPos;
			group.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rowParent.rect.width);
			// Uses the height that Setup just gave the group, so groups with more matchups take
			// more space.
			rowPos.y -= group.rectTransform.rect.height + spacing;
			
			group = null;
		}
		
		rowParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Abs(rowPos.y) - spacing);
		
		scrollRect.verticalNormalizedPosition = 1.0f;
		gameObjectCached.SetActive(true);
		sharedBg.RequestShow();
		
		// When the content fits inside the scroll rect, the arrows stay hidden and Update skips
		// them.
		needsArrows = (scrollRect.content.rect.height > scrollRect.GetComponent<RectTransform>().rect.height);
		if (!needsArrows)
		{
			arrowUp.SetActive(false);
			arrowDown.SetActive(false);
		}
	}
	
	void Update()
	{
		if (!needsArrows)
			return;
		
		arrowUp.SetActive(scrollRect.verticalNormalizedPosition < 0.95f);
		arrowDown.SetActive(scrollRect.verticalNormalizedPosition > 0.05f);
	}
}
