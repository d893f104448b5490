/*
 * Builds the menu scene's object tree in code. A root holds a MenuMaster, the shared background,
 * four menus, the transition group, the overlay and the popup. Inside the quickmatch and career
 * menus sit the squad and week panels, each with one sample row, button or card. The public fields
 * keep handles so the example can call the panels and read their texts. Every object is made
 * through Node, Add, PlayerView or Scroll, each of which creates a sized child under a given
 * parent. Root is switched off first, so no behaviour wakes while fields are still being wired.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scene's objects, made in code as the scene file holds them; it starts inactive, and
/// activating root starts it as the engine would.
/// </summary>
public class MenuScene
{
	/// <summary>
	/// The normal and highlight colours go to the formation button, field card and squad row as
	/// their unselected and selected backgrounds. The card and row also use normal as their
	/// selected text colour.
	/// </summary>
	public static readonly Color normal = new Color(0.2f, 0.2f, 0.2f);
	public static readonly Color highlight = new Color(1.0f, 0.8f, 0.0f);

	public GameObject root;
	public MenuMaster master;
	public UIBaseMenu mainMenu;
	public UIBaseMenu careerMenu;
	public UIBaseMenu quickmatchMenu;
	public UIBaseMenu multiplayerMenu;
	public CanvasGroup transition;
	public GameObject overlay;
	public GameObject popup;
	public UISharedBg sharedBg;
	public UIFormationSelect formationSelect;
	public UIFormationFieldCard fieldCard;
	public UIPlayerSelect playerSelect;
	public UIPlayerInfo playerInfo;
	public UIWeekResults weekResults;
	public UIWeekUpdate weekUpdate;

	/// <summary>
	/// Gives all nine stats the same skill, so GetSkillSum returns nine times it: skill 70 gives
	/// 630. The current position is set to the best one, replacing the Reserve default.
	/// </summary>
	public static PlayerData Player(string firstName, string lastName, FormationData.EFormationPosition position, int skill)
	{
		var player = new PlayerData { firstName = firstName, lastName = lastName, age = 24, BestPosition = position };
		player.speed = player.strength = player.stamina = player.tackling = player.technique = skill;
		player.passing = player.shooting = player.heading = player.mentality = skill;
		player.DynamicInfo.CurrentPosition = position;
		return player;
	}

	public MenuScene()
	{
		root = new GameObject("MenuScene");
		// A new GameObject starts active, and AddComponent wakes components at once on an active
		// object, so root is switched off before anything is added.
		root.SetActive(false);
		master = root.AddComponent<MenuMaster>();
		var scene = root.transform;
		sharedBg = Add<UISharedBg>("SharedBg", scene);
		sharedBg.bg = Node("Bg", sharedBg.transform, 400, 400).gameObject;
		// Main serves as both the start menu and the main menu.
		master.startMenu = master.mainMenu = mainMenu = Add<UIBaseMenu>("Main", scene);
		master.startCareerMenu = careerMenu = Add<UIBaseMenu>("Career", scene);
		master.startQuickmatchMenu = quickmatchMenu = Add<UIBaseMenu>("Quickmatch", scene);
		master.startMultiplayerMenu = multiplayerMenu = Add<UIBaseMenu>("Multiplayer", scene);
		master.transitionObject = transition = Add<CanvasGroup>("Transition", scene);
		master.overlay = overlay = Node("Overlay", scene, 400, 400).gameObject;
		master.popup = popup = Node("Popup", scene, 200, 100).gameObject;

		// The squad panels below all sit under the quickmatch menu, so they are active in the
		// hierarchy only while that menu is.
		var squad = quickmatchMenu.transform;
		formationSelect = Add<UIFormationSelect>("Formations", squad, 400, 40);
		var button = formationSelect.firstButton = Add<UIFormationSelectButton>("Button", formationSelect.transform, 80, 40);
		button.gameObject.AddComponent<Button>();
		button.imageBackground = button.gameObject.AddComponent<Image>();
		button.labelName = Add<Text>("Name", button.transform);
		button.colorBgNormal = normal;
		button.colorBgSelected = highlight;

		fieldCard = Add<UIFormationFieldCard>("FieldCard", squad, 80, 100);
		fieldCard.imageBackground = fieldCard.gameObject.AddComponent<Image>();
		fieldCard.imagePositionBg = Add<Image>("PositionBg", fieldCard.transform);
		fieldCard.labelPosition = Add<Text>("Position", fieldCard.transform);
		fieldCard.labelName = Add<Text>("Name", fieldCard.transform);
		fieldCard.labelSkill = Add<Text>("Skill", fieldCard.transform);
		fieldCard.playerView = PlayerView(fieldCard.transform);
		// The card's selected text colour is the dark normal colour, set against the highlight
		// background.
		fieldCard.colorBgNormal = fieldCard.colorTextSelected = normal;
		fieldCard.colorBgSelected = highlight;

		GameObject arrowUp, arrowDown;
		var squadScroll = Scroll("Squad", squad, out arrowUp, out arrowDown);
		// The player list lives on the scroll view's content object, not on a node of its own, so
		// its row below is added under content.
		playerSelect = squadScroll.content.gameObject.AddComponent<UIPlayerSelect>();
		playerSelect.scrollRect = squadScroll;
		playerSelect.arrowUp = arrowUp;
		playerSelect.arrowDown = arrowDown;
		playerSelect.spacing = 4;
		var row = playerSelect.firstRow = Add<UIPlayerSelectRow>("Row", playerSelect.transform, 400, 30);
		row.imageBackground = row.gameObject.AddComponent<Image>();
		row.labelPosition = Add<Text>("Position", row.transform);
		row.labelName = Add<Text>("Name", row.transform);
		row.labelSkill = Add<Text>("Skill", row.transform);
		row.starMark = Node("Star", row.transform, 20, 20).gameObject;
		row.swapMark = Node("Swap", row.transform, 20, 20).gameObject;
		// Only the swap mark starts hidden; the star mark stays active until Setup sets it.
		row.swapMark.SetActive(false);
		row.colorBgNormal = row.colorTextSelected = normal;
		row.colorBgSelected = highlight;

		playerInfo = Add<UIPlayerInfo>("PlayerInfo", squad, 200, 300);
		playerInfo.imagePositionBg = Add<Image>("PositionBg", playerInfo.transform);
		playerInfo.labelPosition = Add<Text>("Position", playerInfo.transform);
		playerInfo.labelName = Add<Text>("Name", playerInfo.transform);
		playerInfo.labelExtraInfo = Add<Text>("ExtraInfo", playerInfo.transform);
		// Nine skill labels, one for each stat of PlayerData, all named Skill.
		playerInfo.labelsSkill = new Text[9];
		for (int i = 0; i < 9; ++i)
			playerInfo.labelsSkill[i] = Add<Text>("Skill", playerInfo.transform);
		playerInfo.gkStat = Node("GKStat", playerInfo.transform, 200, 20).gameObject;
		playerInfo.nonGKStat = Node("Stat", playerInfo.transform, 200, 20).gameObject;
		playerInfo.playerView = PlayerView(playerInfo.transform);

		var career = careerMenu.transform;
		weekResults = Add<UIWeekResults>("WeekResults", career, 400, 300);
		// Both week panels start inactive inside the career menu, so their behaviours do not wake
		// when the career menu opens, only once the panel itself is activated.
		weekResults.gameObject.SetActive(false);
		weekResults.labelHeader = Add<Text>("Header", weekResults.transform);
		weekResults.scrollRect = Scroll("Results", weekResults.transform, out weekResults.arrowUp, out weekResults.arrowDown);
		weekResults.rowParent = weekResults.scrollRect.content;
		weekResults.sharedBg = sharedBg;
		var group = weekResults.firstRow = Add<UIWeekResultGroup>("Group", weekResults.rowParent, 400, 0);
		group.labelHeader = Add<Text>("Header", group.transform);
		var result = group.firstRow = Add<UICareerResultRow>("Row", group.transform, 400, 40);
		result.labelHome = Add<Text>("Home", result.transform);
		result.labelScore = Add<Text>("Score", result.transform);
		result.labelAway = Add<Text>("Away", result.transform);

		weekUpdate = Add<UIWeekUpdate>("WeekUpdate", career, 400, 300);
		weekUpdate.gameObject.SetActive(false);
		weekUpdate.labelHeader = Add<Text>("Header", weekUpdate.transform);
		weekUpdate.scrollRect = Scroll("News", weekUpdate.transform, out weekUpdate.arrowUp, out weekUpdate.arrowDown);
		weekUpdate.rowParent = weekUpdate.scrollRect.content;
		weekUpdate.sharedBg = sharedBg;
		weekUpdate.firstRow = Add<Text>("Row", weekUpdate.rowParent, 400, 30);
		weekUpdate.audioWon = weekUpdate.gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The stub's new GameObject already carries a RectTransform, which GetComponent returns here.
	/// SetParent under the inactive root wakes nothing.
	/// </summary>
	static RectTransform Node(string name, Transform parent, float width, float height)
	{
		var node = new GameObject(name).GetComponent<RectTransform>();
		node.SetParent(parent);
		node.sizeDelta = new Vector2(width, height);
		return node;
	}

	/// <summary>
	/// Without sizes a node is 400 by 30, as every label here is made.
	/// </summary>
	static T Add<T>(string name, Transform parent, float width = 400, float height = 30) where T : Component, new()
	{
		return Node(name, parent, width, height).gameObject.AddComponent<T>();
	}

	static UIPlayerView PlayerView(Transform parent)
	{
		var view = Add<UIPlayerView>("PlayerView", parent, 60, 60);
		view.imageKit = view.gameObject.AddComponent<Image>();
		return view;
	}

	// A 200 high scroll view: its viewport, holding the content, then the up and down arrows.
	static ScrollRect Scroll(string name, Transform parent, out GameObject arrowUp, out GameObject arrowDown)
	{
		var scroll = Add<ScrollRect>(name, parent, 400, 200);
		// Content starts 0 high inside a 400 by 200 viewport; it is given no height here.
		scroll.content = Node("Content", Node("Viewport", scroll.transform, 400, 200), 400, 0);
		arrowUp = Node("ArrowUp", scroll.transform, 20, 20).gameObject;
		arrowDown = Node("ArrowDown", scroll.transform, 20, 20).gameObject;
		return scroll;
	}
}
