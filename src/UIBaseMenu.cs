/// <summary>
/// A menu object that shows and hides itself. ShowMenu with a next menu can record this one as that
/// menu's prevMenu, which Back later returns to, and it leaves the switch itself to
/// MenuMaster.DoMenuTransition.
/// </summary>
public class UIBaseMenu : MonoBehaviourCached
{
	public UIBaseMenu prevMenu;
	public bool useTransition = true;
	public bool isPersistent;

	public void ShowMenu()
	{
		gameObjectCached.SetActive(true);
	}

	public void HideMenu()
	{
		gameObjectCached.SetActive(false);
	}

	public void ShowMenu(UIBaseMenu nextMenu, bool setPrevMenu)
	{
		if (setPrevMenu)
			nextMenu.prevMenu = this;

		MenuMaster.DoMenuTransition(this, nextMenu);
	}

	// The Back button's handler.
	public void Back()
	{
		ShowMenu(prevMenu, false);
	}
}
