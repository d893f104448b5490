/*
 * Keeps one scene-wide instance that owns every child UIBaseMenu and routes menu changes through a
 * fade overlay. Awake applies the saved language and hides all menus. It then opens the menu
 * picked by the static returnFromGameMenu, which it resets to Normal once read. GotoMainMenu and
 * DoMenuTransition throw until an Awake has stored the instance. DoMenuTransition runs its
 * coroutine on that instance, so the swap is hidden behind transitionObject whenever both menus
 * allow it.
 */
using System.Collections;
using System;
using UnityEngine;

public class MenuMaster : MonoBehaviour
{
	public enum EReturnMenu
	{
		Normal,
		Career,
		Quickmatch,
		Multiplayer
	}
	
	/// <summary>
	/// Static, so a value set before this scene loads is still there when Awake runs; Awake reads
	/// it and sets it back to Normal.
	/// </summary>
	public static EReturnMenu returnFromGameMenu
	{
		get;
		set;
	}
	
	public UIBaseMenu startMenu;
	public UIBaseMenu startCareerMenu;
	public UIBaseMenu startMultiplayerMenu;
	public UIBaseMenu startQuickmatchMenu;
	public UIBaseMenu mainMenu;
	public GameObject popup;
	public GameObject overlay;
	public CanvasGroup transitionObject;
	
	public float transitionTime = 0.5f;

	private UIBaseMenu[] allMenues;
	
	private static MenuMaster instance = null;
	
	private static void Validate()
	{
		if (instance == null)
			throw new Exception("No MenuMaster instance!");
	}
	
	// Init
	void Awake()
	{
		// The language comes from the saved default_language preference, falling back to en when
		// nothing is stored.
		SmartLocalization.LanguageManager.Instance.ChangeLanguage(SmartLocalization.LanguageManager.Instance.GetCultureInfo(PlayerPrefs.GetString("default_language", "en")));
		
		instance = this;
		// Passing true also collects inactive children, so every menu starts hidden.
		allMenues = GetComponentsInChildren<UIBaseMenu>(true);
		foreach (var menu in allMenues)
			menu.HideMenu();

		UIBaseMenu startM = null;
		if (returnFromGameMenu == EReturnMenu.Career)
			startM = startCareerMenu;
		else if (returnFromGameMenu == EReturnMenu.Multiplayer)
			startM = startMultiplayerMenu;
		else if (returnFromGameMenu == EReturnMenu.Quickmatch)
			startM = startQuickmatchMenu;
		else
			startM = startMenu;
				
		if (returnFromGameMenu != EReturnMenu.Normal)
		{
			// When returning into a submenu, its back target is forced to the main menu, and
			// CleanupRoutine deactivates the tutorial manager once one exists.
			startM.prevMenu = mainMenu;
			StartCoroutine(CleanupRoutine());
		}
		
		startM.ShowMenu();
		
		returnFromGameMenu = EReturnMenu.Normal;
		
		transitionObject.gameObject.SetActive(false);
		overlay.SetActive(true);
		popup.SetActive(true);
	}
	
	IEnumerator CleanupRoutine()
	{
		yield return new WaitUntil(() => TutorialGameManager.HasInstance);
		TutorialGameManager.Instance.gameObject.SetActive(false);
	}
	
	public static void GotoMainMenu(UIBaseMenu from)
	{
		Validate();
		from.ShowMenu(instance.mainMenu, false);
	}
	
	// Transition between menues
	public static void DoMenuTransition(UIBaseMenu fromMenu, UIBaseMenu nextMenu)
	{
		Validate();
		instance.StartCoroutine(instance.MenuTransitionRoutine(fromMenu, nextMenu));
	}
	
	/// <summary>
	/// With transitionTime 0.5, the overlay fades in over 0.25 s, waits two frames plus 0.5 s, the
	/// menus swap, and then it fades out over 0.25 s and is deactivated.
	/// </summary>
	private IEnumerator MenuTransitionRoutine(UIBaseMenu fromMenu, UIBaseMenu nextMenu)
	{
		if (!fromMenu.useTransition || !nextMenu.useTransition)
		{
			if (!fromMenu.isPersistent)
				fromMenu.gameObjectCached.SetActive(false);
			
			nextMenu.gameObjectCached.SetActive(true);
			yield break;
		}
		
		transitionObject.gameObject.SetActive(true);
		transitionObject.alpha = 0.0f;
		Go.to(transitionObject, transitionTime*0.5f, new GoTweenConfig().floatProp("alpha", 1.0f).setEaseType(GoEaseType.SineOut));
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		yield return new WaitForSeconds(transitionTime);
		
		if (!fromMenu.isPersistent)
			fromMenu.gameObjectCached.SetActive(false);
		
		nextMenu.gameObjectCached.SetActive(true);
		
		Go.to(transitionObject, transitionTime*0.5f, new GoTweenConfig().floatProp("alpha", 0.0f).setEaseType(GoEaseType.SineOut).onComplete((t) =>
		{
			transitionObject.gameObject.SetActive(false);
		}));
	}
}
