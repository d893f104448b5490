/*
 * Drives the menu scene through three steps: a quickmatch squad, back to the main menu, and a
 * career week. It calls Engine.RunFrame by hand in place of the engine loop. Each menu switch is
 * followed by Fade, which runs frames until the transition object is inactive again and prints its
 * alpha each frame. The sample teams go into TeamManager.Instance so that lookups by id find them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part in the menu scene, goes through its menus and panels with a
/// few sample items, and prints what a player would see after each step.
/// </summary>
public static class Program
{
	static MenuScene scene;

	public static void Main()
	{
		scene = new MenuScene();
		scene.root.SetActive(true);
		Engine.RunFrame();
		Print("Start");

		scene.mainMenu.ShowMenu(scene.quickmatchMenu, true);
		Fade();
		var rovers = new FullTeamData { id = 1, name = "Rovers", defaultFormation = FormationData.EFormationType.T433, kitColor = new Color(0, 0, 1) };
		var united = new FullTeamData { id = 2, name = "United" };
		// The ids 1 and 2 are the ones the match-up below uses; result rows look up team names by
		// id.
		TeamManager.Instance.teams.AddRange(new[] { rovers, united });
		var players = new List<PlayerData>
		{
			MenuScene.Player("Sam", "Hart", FormationData.EFormationPosition.CB, 60),
			MenuScene.Player("Tom", "Banks", FormationData.EFormationPosition.GK, 55),
			MenuScene.Player("Joe", "Smith", FormationData.EFormationPosition.ST, 70),
			MenuScene.Player("Ben", "Moore", FormationData.EFormationPosition.Reserve, 50),
		};
		players[2].DynamicInfo.Records = new PlayerRecords { matchesPlayed = 10, goalsScored = 3, assists = 2 };
		players[0].DynamicInfo.IsInjured = true;
		scene.formationSelect.Setup(rovers);
		scene.playerSelect.Setup(players, null, players[2], false, false);
		scene.fieldCard.Setup(players[2], rovers);
		scene.playerInfo.Setup(players[2], rovers);
		Engine.RunFrame();
		Print("Quickmatch, squad set up");

		// Back goes to prevMenu, which the earlier ShowMenu call with true set to the main menu.
		scene.quickmatchMenu.Back();
		Fade();
		Print("Back");

		scene.mainMenu.ShowMenu(scene.careerMenu, true);
		Fade();
		var league = new Competition { CompetitionType = CompetitionDefines.ECompetitionType.League };
		league.TeamPools.Add(new TeamPool { Teams = new List<FullTeamData> { rovers, united } });
		var round = new CompetitionRound { IsPlayed = true };
		round.MatchUps.Add(new MatchUp { homeTeamId = 1, awayTeamId = 2, homeGoals = 2, awayGoals = 1 });
		league.Rounds.Add(round);
		WeekNewsData.news.Add(new WeekNewsItem { messageKey = "news_match_won\tUnited, 2 - 1" });
		WeekNewsData.news.Add(new WeekNewsItem { messageKey = "news_player_injured\tS. Hart" });
		scene.weekResults.Show(league);
		scene.weekUpdate.Show();
		Engine.RunFrame();
		Print("Career, week shown");
	}

	static void Fade()
	{
		// A do-while, so at least one frame runs even when the transition is already inactive.
		do
		{
			Engine.RunFrame();
			Console.WriteLine("  overlay alpha {0:0.00}", scene.transition.alpha);
		}
		while (scene.transition.gameObject.activeSelf);
	}

	// The menus shown, then each shown panel's texts: a line for each object that holds texts.
	static void Print(string step)
	{
		Console.WriteLine(step);
		foreach (var menu in new[] { scene.mainMenu, scene.careerMenu, scene.quickmatchMenu, scene.multiplayerMenu })
		{
			if (!menu.gameObject.activeSelf)
				continue;
			Console.WriteLine("  menu shown: " + menu.gameObject.name);
			Transform holder = null;
			// Passing false skips texts on inactive objects, so hidden panels print nothing.
			foreach (var text in menu.GetComponentsInChildren<Text>(false))
			{
				// Texts with the same parent share a line, joined by " | "; a new parent starts a
				// new indented line.
				if (text.transform.parent != holder)
					Console.Write((holder == null)? "    " : "\n    ");
				else
					Console.Write(" | ");
				holder = text.transform.parent;
				Console.Write(text.text);
			}
			if (holder != null)
				Console.WriteLine();
		}
	}
}
