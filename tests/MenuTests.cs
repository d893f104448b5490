/*
 * Drives the menu system through a freshly started MenuScene: start-up after returning from a
 * game, switching menus with and without the fade transition, and the Back and GotoMainMenu
 * helpers that need a MenuMaster instance. Static flags and PlayerPrefs are set before the scene
 * starts, because the assertions expect start-up to act on them.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartAfterAGameShowsItsMenuAndSwitchesTheTutorialOff()
	{
		// Start-up is expected to open the menu named here and then reset this static flag to
		// Normal, so it has to be set before Scenes.Started.
		MenuMaster.returnFromGameMenu = MenuMaster.EReturnMenu.Career;
		PlayerPrefs.SetString("default_language", "en");
		var scene = Scenes.Started();

		Assert.Equal("Injured: ", SmartLocalization.LanguageManager.Instance.GetTextValue("news_player_injured"));
		Assert.True(scene.careerMenu.gameObject.activeSelf);
		Assert.False(scene.mainMenu.gameObject.activeSelf || scene.quickmatchMenu.gameObject.activeSelf || scene.multiplayerMenu.gameObject.activeSelf);
		Assert.Same(scene.mainMenu, scene.careerMenu.prevMenu);
		Assert.Equal(MenuMaster.EReturnMenu.Normal, MenuMaster.returnFromGameMenu);
		Assert.False(scene.transition.gameObject.activeSelf);
		Assert.True(scene.overlay.activeSelf && scene.popup.activeSelf);

		// The tutorial manager is created after start-up, and one frame later it is expected to
		// have been switched off.
		var tutorial = new GameObject("Tutorial").AddComponent<TutorialGameManager>();
		Scenes.Frames(1);
		Assert.False(tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void ShowMenuFadesThroughTheTransition()
	{
		var scene = Scenes.Started();
		Assert.True(scene.mainMenu.gameObject.activeSelf);

		scene.mainMenu.ShowMenu(scene.quickmatchMenu, true);
		Assert.True(scene.transition.gameObject.activeSelf);
		// The fade starts fully clear. The menu swap waits until alpha reaches 1, which takes at
		// least transitionTime.
		Assert.Equal(0.0f, scene.transition.alpha);
		var start = Engine.time;
		while (!scene.quickmatchMenu.gameObject.activeSelf)
			Scenes.Frames(1);

		Assert.True(Engine.time - start >= scene.master.transitionTime);
		Assert.Equal(1.0f, scene.transition.alpha);
		Assert.False(scene.mainMenu.gameObject.activeSelf);
		// Further frames fade the overlay back to clear and deactivate it. Passing true to
		// ShowMenu leaves prevMenu pointing at the source menu.
		Scenes.Frames(6);
		Assert.Equal(0.0f, scene.transition.alpha);
		Assert.False(scene.transition.gameObject.activeSelf);
		Assert.Same(scene.mainMenu, scene.quickmatchMenu.prevMenu);
	}

	[Fact]
	public void ShowMenuWithoutTransitionSwapsAtOnceAndKeepsAPersistentMenu()
	{
		var scene = Scenes.Started();
		// A persistent source menu stays active. Turning off the target's transition makes the
		// swap happen within the call. Passing false leaves prevMenu null.
		scene.mainMenu.isPersistent = true;
		scene.quickmatchMenu.useTransition = false;

		scene.mainMenu.ShowMenu(scene.quickmatchMenu, false);

		Assert.True(scene.quickmatchMenu.gameObject.activeSelf && scene.mainMenu.gameObject.activeSelf);
		Assert.False(scene.transition.gameObject.activeSelf);
		Assert.Null(scene.quickmatchMenu.prevMenu);
	}

	[Fact]
	public void BackAndMainMenuNeedTheMenuMaster()
	{
		var scene = Scenes.Started();
		// With no fade into the main menu, Back returns there within the call, so no frames are
		// run before the asserts.
		scene.mainMenu.useTransition = false;
		scene.mainMenu.ShowMenu(scene.careerMenu, true);
		scene.careerMenu.Back();
		Assert.True(scene.mainMenu.gameObject.activeSelf);
		Assert.False(scene.careerMenu.gameObject.activeSelf);

		scene.mainMenu.ShowMenu(scene.quickmatchMenu, false);
		MenuMaster.GotoMainMenu(scene.quickmatchMenu);
		Assert.True(scene.mainMenu.gameObject.activeSelf);

		// Destroying the root removes the MenuMaster, so both the static helper and Back throw.
		UnityEngine.Object.DestroyImmediate(scene.root);
		Assert.Equal("No MenuMaster instance!", Assert.Throws<Exception>(() => MenuMaster.GotoMainMenu(scene.mainMenu)).Message);
		Assert.Equal("No MenuMaster instance!", Assert.Throws<Exception>(() => scene.careerMenu.Back()).Message);
	}
}
