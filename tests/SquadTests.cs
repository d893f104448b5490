/*
 * Tests the squad widgets under the quickmatch menu: the formation picker, the field card, the
 * sortable player list and the player info panel. Each test builds players with chosen pitch and
 * bench indices, calls Setup and reads back labels, colours and rows. Selection callbacks are
 * collected into lists, so each test can check how many events fired as well as which ones. Rows
 * are read only after a frame has passed, because the lists are filled when a frame runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SquadTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so each test gets its own started scene and
	/// this team, with 3-5-2 as the default formation and a blue kit.
	/// </summary>
	MenuScene scene = Scenes.Started();
	FullTeamData team = new FullTeamData { id = 1, name = "Rovers", defaultFormation = FormationData.EFormationType.T352, kitColor = new Color(0, 0, 1) };

	public SquadTests()
	{
		// The quickmatch menu is shown first so that the widgets under it are active.
		scene.quickmatchMenu.ShowMenu();
	}

	/// <summary>
	/// Wraps MenuScene.Player and sets the pitch and bench indices that the list ordering tests
	/// rely on.
	/// </summary>
	static PlayerData Player(string lastName, FormationData.EFormationPosition position, int pitchIndex = 0, int benchIndex = 0)
	{
		var player = MenuScene.Player("Joe", lastName, position, 10);
		player.DynamicInfo.PitchIndex = pitchIndex;
		player.DynamicInfo.BenchIndex = benchIndex;
		return player;
	}

	/// <summary>
	/// One frame lets the list build its rows. Passing false leaves inactive rows out of the
	/// result.
	/// </summary>
	UIPlayerSelectRow[] Rows()
	{
		Scenes.Frames(1);
		return scene.playerSelect.GetComponentsInChildren<UIPlayerSelectRow>(false);
	}

	[Fact]
	public void FormationPickerListsTheDefaultFirstAndMovesTheHighlight()
	{
		var picked = new List<FormationData.EFormationType>();
		scene.formationSelect.OnSelected = picked.Add;
		// Setup is called twice, and the four-button assertion below shows that the second call
		// does not duplicate the buttons.
		scene.formationSelect.Setup(team);
		scene.formationSelect.Setup(team);
		Scenes.Frames(1);

		var buttons = scene.formationSelect.GetComponentsInChildren<UIFormationSelectButton>(false);
		// The team's default formation comes first, and the rest follow. Setup highlights the
		// default without firing OnSelected.
		Assert.Equal(new[] { "3-5-2", "4-4-2", "4-3-3", "4-2-3-1" }, buttons.Select((b) => b.labelName.text));
		Assert.Equal(MenuScene.highlight, buttons[0].imageBackground.color);
		Assert.Empty(picked);

		// Button index 2 is 4-3-3, so the callback receives T433 and the highlight moves off the
		// default.
		buttons[2].Select();
		Assert.Equal(new[] { FormationData.EFormationType.T433 }, picked);
		Assert.Equal(MenuScene.normal, buttons[0].imageBackground.color);
		Assert.Equal(MenuScene.highlight, buttons[2].imageBackground.color);

		scene.formationSelect.LockButtons(true);
		Assert.All(buttons, (b) => Assert.False(b.GetComponent<Button>().enabled));
		scene.formationSelect.LockButtons(false);
		Assert.All(buttons, (b) => Assert.True(b.GetComponent<Button>().enabled));
	}

	[Fact]
	public void FieldCardShowsThePlayerAndHighlightsWhenSelected()
	{
		var card = scene.fieldCard;
		var player = Player("Smith", FormationData.EFormationPosition.LB);
		UIFormationFieldCard selected = null;
		card.OnSelected = (c) => selected = c;
		card.Setup(player, team);

		// The name is shortened to the first initial plus the last name, so "Joe" and "Smith"
		// become "J. Smith".
		Assert.Equal(new[] { "LB", "J. Smith", "90" }, new[] { card.labelPosition.text, card.labelName.text, card.labelSkill.text });
		Assert.Equal(FormationColors.GetColor(FormationData.EFormationPosition.LB), card.imagePositionBg.color);
		Assert.Equal(team.kitColor, card.playerView.imageKit.color);

		card.Select();
		Assert.Same(card, selected);
		Assert.Equal(MenuScene.highlight, card.imageBackground.color);
		// Select(false) clears the highlight.
		card.Select(false);
		Assert.Equal(MenuScene.normal, card.imageBackground.color);
	}

	[Fact]
	public void SquadListSelectsSwapsAndSnaps()
	{
		var squad = scene.playerSelect;
		var keeper = Player("Keeper", FormationData.EFormationPosition.GK);
		var striker = Player("Striker", FormationData.EFormationPosition.ST);
		var reserve = Player("Reserve", FormationData.EFormationPosition.Reserve);
		var reported = new List<PlayerData>();
		squad.OnSelected = reported.Add;
		// The striker passed as the third argument gets the star mark. The keeper sorts first and
		// is selected and reported by Setup itself.
		squad.Setup(new List<PlayerData> { striker, reserve, keeper }, null, striker, true, false);
		var rows = Rows();

		Assert.Equal(new[] { keeper, striker, reserve }, rows.Select((r) => r.playerData));
		Assert.Equal(new[] { false, true, false }, rows.Select((r) => r.starMark.activeSelf));
		Assert.Equal(new[] { keeper }, reported);
		Assert.Equal(MenuScene.highlight, rows[0].imageBackground.color);

		rows[2].Select();
		// Selecting the same row a second time is not reported again.
		rows[2].Select();
		Assert.Equal(new[] { keeper, reserve }, reported);
		Assert.Equal(MenuScene.normal, rows[0].imageBackground.color);

		// Selecting from the list side moves the highlight without firing OnSelected, so the count
		// stays 2.
		squad.Select(striker);
		Assert.Equal(2, reported.Count);
		Assert.Equal(MenuScene.highlight, rows[1].imageBackground.color);
		Assert.Equal(MenuScene.normal, rows[2].imageBackground.color);
		var stranger = Player("Stranger", FormationData.EFormationPosition.CB);
		// A player who has no row throws, and the message uses the shortened name.
		Assert.Equal("Failed to find row for player: J. Stranger", Assert.Throws<UnityException>(() => squad.Select(stranger)).Message);

		squad.SwapUpdate(reserve, true);
		Assert.True(rows[2].swapMark.activeSelf);

		Assert.Equal("Can't snap to NULL!", Assert.Throws<UnityException>(() => squad.SnapTo(null)).Message);
		squad.SnapTo(reserve);
		Assert.Equal(68.0f, squad.rectTransform.anchoredPosition.y);

		// In a Unity ScrollRect a vertical position of 1 is the top. Midway both arrows show, and
		// at the top the up arrow is hidden.
		squad.scrollRect.verticalNormalizedPosition = 0.5f;
		Scenes.Frames(1);
		Assert.True(squad.arrowUp.activeSelf && squad.arrowDown.activeSelf);
		squad.scrollRect.verticalNormalizedPosition = 1.0f;
		Scenes.Frames(1);
		Assert.False(squad.arrowUp.activeSelf);
	}

	[Fact]
	public void SquadListOrdersKeeperStartersReservesThenUnavailable()
	{
		var keeper = Player("Keeper", FormationData.EFormationPosition.GK);
		var back = Player("Back", FormationData.EFormationPosition.CB, 2);
		var forward = Player("Forward", FormationData.EFormationPosition.ST, 1);
		var benchTwo = Player("BenchTwo", FormationData.EFormationPosition.Reserve, 0, 2);
		var benchOne = Player("BenchOne", FormationData.EFormationPosition.Reserve, 0, 1);
		var injured = Player("Injured", FormationData.EFormationPosition.CM);
		injured.DynamicInfo.IsInjured = true;
		var sentOff = Player("SentOff", FormationData.EFormationPosition.Reserve);
		sentOff.BestPosition = FormationData.EFormationPosition.LB;
		sentOff.DynamicInfo.Card = FormationData.EPlayerCard.Red;
		var players = new List<PlayerData> { injured, benchTwo, forward, sentOff, keeper, benchOne, back };

		// With the fourth argument true, forward (pitch index 1) comes before back (2). With
		// false, back comes first.
		scene.playerSelect.Setup(players, benchOne, null, true, false);
		Assert.Equal(new[] { keeper, forward, back, benchOne, benchTwo, sentOff, injured }, Rows().Select((r) => r.playerData));
		scene.playerSelect.Setup(players, null, null, false, false);
		Assert.Equal(new[] { keeper, back, forward, benchOne, benchTwo, sentOff, injured }, Rows().Select((r) => r.playerData));

		// An injured keeper leaves the top slot and lands after the bench, ahead of the red-carded
		// and injured players.
		keeper.DynamicInfo.IsInjured = true;
		scene.playerSelect.Setup(players, null, null, true, false);
		Assert.Equal(new[] { forward, back, benchOne, benchTwo, keeper, sentOff, injured }, Rows().Select((r) => r.playerData));
	}

	[Fact]
	public void PlayerInfoShowsTheModifiedSkillsAndTurnsItsExtraInfo()
	{
		var info = scene.playerInfo;
		var player = Player("Smith", FormationData.EFormationPosition.GK);
		// The modifier is added to each skill, so speed 20 with -2 shows 18 in the first label and
		// the other eight labels show 8.
		player.speed = 20;
		player.DynamicInfo.StatsModifier = -2;
		player.DynamicInfo.Records = new PlayerRecords { matchesPlayed = 10, goalsScored = 3, assists = 2 };
		info.Setup(player, team);

		Assert.Equal("GK", info.labelPosition.text);
		Assert.Equal(FormationColors.GetColor(FormationData.EFormationPosition.GK), info.imagePositionBg.color);
		Assert.Equal(new[] { "18", "8", "8", "8", "8", "8", "8", "8", "8" }, info.labelsSkill.Select((l) => l.text));
		Assert.True(info.gkStat.activeSelf);
		Assert.False(info.nonGKStat.activeSelf);
		// The extra info line alternates between records and position: it switches after 61 frames
		// and back after 60 more.
		Assert.Equal("P10 G3 A2", info.labelExtraInfo.text);
		Scenes.Frames(61);
		Assert.Equal("GK, 24", info.labelExtraInfo.text);
		Scenes.Frames(60);
		Assert.Equal("P10 G3 A2", info.labelExtraInfo.text);

		// Setup demands exactly nine skill labels and throws on fewer.
		info.labelsSkill = info.labelsSkill.Take(8).ToArray();
		Assert.Equal("Need 9 labels for skills!", Assert.Throws<UnityException>(() => info.Setup(player, team)).Message);
	}

	[Fact]
	public void PlayerInfoShowsTheBestPositionOfAReserve()
	{
		var info = scene.playerInfo;
		var player = Player("Smith", FormationData.EFormationPosition.Reserve);
		player.BestPosition = FormationData.EFormationPosition.GK;
		// A reserve shows its best position in coloured text on a white background. The non-GK
		// stats are shown because its listed position is not GK. With no records set, the extra
		// line shows the position at once.
		info.Setup(player, team);

		Assert.Equal("GK", info.labelPosition.text);
		Assert.Equal(FormationColors.GetColor(FormationData.EFormationPosition.GK), info.labelPosition.color);
		Assert.Equal(Color.white, info.imagePositionBg.color);
		Assert.False(info.gkStat.activeSelf);
		Assert.True(info.nonGKStat.activeSelf);
		Assert.Equal("GK, 24", info.labelExtraInfo.text);
	}
}
