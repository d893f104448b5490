/*
 * Tests the career menu's weekly screens: match results grouped by pool or under a cup name, the
 * news list built from WeekNewsData, and the shared background that hides with a delay. The
 * constructor opens the career menu, installs four teams named Team1 to Team4 in the shared
 * TeamManager, and clears the static news list. These steps are needed because that state outlives
 * each test instance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeekTests
{
	MenuScene scene = Scenes.Started();

	public WeekTests()
	{
		scene.careerMenu.ShowMenu();
		TeamManager.Instance.teams = Enumerable.Range(1, 4).Select((id) => new FullTeamData { id = id, name = "Team" + id }).ToList();
		WeekNewsData.news.Clear();
	}

	/// <summary>
	/// Pairs the ids as home and away. homeGoals is the pair's index into the array and awayGoals
	/// is always 1. For example, (3,4,1,2,4,3) gives 3-4 0-1, 1-2 2-1 and 4-3 4-1.
	/// </summary>
	static CompetitionRound Round(bool isPlayed, params int[] teamIds)
	{
		var round = new CompetitionRound { IsPlayed = isPlayed };
		for (int i = 0; i < teamIds.Length; i += 2)
			round.MatchUps.Add(new MatchUp { homeTeamId = teamIds[i], awayTeamId = teamIds[i + 1], homeGoals = i, awayGoals = 1 });
		return round;
	}

	// Each group's texts, in order.
	string[][] Groups()
	{
		// One frame lets the result groups build before their active Text children are read.
		Scenes.Frames(1);
		return scene.weekResults.GetComponentsInChildren<UIWeekResultGroup>(false)
			.Select((g) => g.GetComponentsInChildren<Text>(false).Select((t) => t.text).ToArray()).ToArray();
	}

	[Fact]
	public void WeekResultsGroupTheLastRoundByPool()
	{
		var teams = TeamManager.Instance.teams;
		var league = new Competition { CompetitionType = CompetitionDefines.ECompetitionType.League };
		league.TeamPools.Add(new TeamPool { Teams = teams.Take(2).ToList() });
		league.TeamPools.Add(new TeamPool { Teams = teams.Skip(2).ToList() });
		// The second round is the last played one, and the unplayed third round is ignored. Its
		// matches are split by pool, and GROUP B is listed before GROUP A.
		league.Rounds.AddRange(new[] { Round(true, 1, 2), Round(true, 3, 4, 1, 2, 4, 3), Round(false, 2, 1) });
		scene.weekResults.Show(league);

		Assert.True(scene.weekResults.gameObject.activeSelf);
		Assert.Equal("RESULTS", scene.weekResults.labelHeader.text);
		var groups = Groups();
		Assert.Equal(new[] { "GROUP B", "Team3", "0 - 1", "Team4", "Team4", "4 - 1", "Team3" }, groups[0]);
		Assert.Equal(new[] { "GROUP A", "Team1", "2 - 1", "Team2" }, groups[1]);
		var placed = scene.weekResults.GetComponentsInChildren<UIWeekResultGroup>(false);
		Assert.Equal(-(184.0f + 4.0f), placed[1].rectTransform.anchoredPosition.y);

		// At the bottom of the scroll range only the up arrow shows. Showing the results also
		// requested the shared background.
		scene.weekResults.scrollRect.verticalNormalizedPosition = 0.0f;
		Scenes.Frames(1);
		Assert.True(scene.weekResults.arrowUp.activeSelf);
		Assert.False(scene.weekResults.arrowDown.activeSelf);
		Assert.True(scene.sharedBg.bg.activeSelf);

		scene.weekResults.gameObject.SetActive(false);
		// After the results are hidden, the shared background goes off within two frames.
		Scenes.Frames(2);
		Assert.False(scene.sharedBg.bg.activeSelf);
	}

	[Fact]
	public void WeekResultsOfACupAreOneGroupUnderItsName()
	{
		// A cup puts every match of the round into one group headed by ShortName. With a single
		// group, neither arrow shows.
		var cup = new Competition { CompetitionType = CompetitionDefines.ECompetitionType.Cup, ShortName = "CUP" };
		cup.Rounds.Add(Round(true, 1, 2, 3, 4));
		scene.weekResults.Show(cup);

		Assert.Equal(new[] { "CUP", "Team1", "0 - 1", "Team2", "Team3", "2 - 1", "Team4" }, Groups().Single());
		Assert.False(scene.weekResults.arrowUp.activeSelf || scene.weekResults.arrowDown.activeSelf);
	}

	[Fact]
	public void WeekNewsShowsTheUnreadNewsOnce()
	{
		// A tab separates the localization key from the fields appended to its text, so
		// "news_match_won" plus "Team2" becomes "Your team won against Team2". A won match plays
		// audioWon.
		WeekNewsData.news.Add(new WeekNewsItem { messageKey = "news_match_won\tTeam2" });
		WeekNewsData.news.Add(new WeekNewsItem { messageKey = "news_player_injured" });
		scene.weekUpdate.Show();

		Assert.True(scene.weekUpdate.gameObject.activeSelf);
		var rows = scene.weekUpdate.rowParent.GetComponentsInChildren<Text>(false);
		Assert.Equal(new[] { "Your team won against Team2", "Injured: " }, rows.Select((r) => r.text));
		Assert.Equal(-34.0f, rows[1].rectTransform.anchoredPosition.y);
		Assert.True(scene.weekUpdate.audioWon.isPlaying);
		Assert.True(scene.sharedBg.bg.activeSelf);

		// After hiding and waiting, a second Show has no unread news, so the screen stays
		// inactive, the background stays off and rowParent is left with one child.
		scene.weekUpdate.gameObject.SetActive(false);
		Scenes.Frames(2);
		scene.weekUpdate.Show();
		Assert.False(scene.weekUpdate.gameObject.activeSelf);
		Assert.False(scene.sharedBg.bg.activeSelf);
		Assert.Equal(1, scene.weekUpdate.rowParent.childCount);
	}

	[Fact]
	public void WeekNewsAppendsTheFieldsAndScrollsWithoutAWinSound()
	{
		// Seven lost matches, with no win among them, so no win sound plays. At the top of the
		// list only the down arrow shows.
		for (int i = 0; i < 7; ++i)
			WeekNewsData.news.Add(new WeekNewsItem { messageKey = "news_match_lost\tTeam3\t, 0 - " + i });
		scene.weekUpdate.Show();

		Assert.Equal("Your team lost against Team3, 0 - 6", scene.weekUpdate.rowParent.GetComponentsInChildren<Text>(false).Last().text);
		Assert.False(scene.weekUpdate.audioWon.isPlaying);
		Scenes.Frames(1);
		Assert.False(scene.weekUpdate.arrowUp.activeSelf);
		Assert.True(scene.weekUpdate.arrowDown.activeSelf);
	}

	[Fact]
	public void SharedBackgroundHidesTwoFramesAfterARequestUnlessShownAgain()
	{
		var bg = scene.sharedBg;
		Assert.False(bg.bg.activeSelf);
		// RequestShow takes effect immediately. RequestHide keeps the background for one frame and
		// hides it on the second.
		bg.RequestShow();
		Assert.True(bg.bg.activeSelf);

		bg.RequestHide();
		Scenes.Frames(1);
		Assert.True(bg.bg.activeSelf);
		Scenes.Frames(1);
		Assert.False(bg.bg.activeSelf);

		bg.RequestShow();
		bg.RequestHide();
		Scenes.Frames(1);
		// A show request inside that two-frame window cancels the pending hide.
		bg.RequestShow();
		Scenes.Frames(2);
		Assert.True(bg.bg.activeSelf);

		// A show requested before the scene's root is activated still leaves the background on
		// after activation.
		var shownBefore = new MenuScene();
		shownBefore.sharedBg.RequestShow();
		shownBefore.root.SetActive(true);
		Assert.True(shownBefore.sharedBg.bg.activeSelf);
	}
}
