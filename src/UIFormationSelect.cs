/*
 * Builds the list of formation buttons for a team. The default formation reuses firstButton, and
 * every other available formation except T3412 gets a clone of it. All buttons share one callback
 * that keeps a single selectedButton and reports the chosen formation type through OnSelected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIFormationSelect : MonoBehaviour
{
	public Action<FormationData.EFormationType> OnSelected;

	public UIFormationSelectButton firstButton;

	private UIFormationSelectButton selectedButton;
	private List<UIFormationSelectButton> allButtons = new List<UIFormationSelectButton>();
	
	public void Setup(FullTeamData teamData)
	{
		allButtons.Clear();
		// Child 0 is kept, and every later child is destroyed before the list is rebuilt.
		for (int i = 1; i < transform.childCount; ++i)
			UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
		
		AddButton(firstButton, teamData.defaultFormation, false);
		var allFormations = TeamManager.Instance.GetAvailableFormations();
		foreach (var formationType in allFormations)
		{
			if (formationType == teamData.defaultFormation || formationType == FormationData.EFormationType.T3412) 
				continue;

			AddButton(null, formationType, false);
		}
		
		// The initial selection is only visual; OnSelected is not raised for the default
		// formation.
		selectedButton = allButtons[0];
		firstButton.Select(true);
	}

	void AddButton(UIFormationSelectButton button, FormationData.EFormationType type, bool inverseColors)
	{
		if (button == null)
		{
			button = Instantiate(firstButton);
			button.rectTransform.SetParent(transform);
			button.transform.localScale = Vector3.one;
		}
		
		button.Setup(type, inverseColors);
		button.OnSelected = (formationButton) => 
		{
			if (selectedButton != null)
				selectedButton.Select(false);
			
			formationButton.Select(true);
			selectedButton = formationButton;
			
			if (OnSelected != null)
				OnSelected(selectedButton.formationType);
		};
		
		allButtons.Add(button);
	}
	
	public void LockButtons(bool lockButtons)
	{
		foreach (var button in allButtons)
			button.enabled = !lockButtons;
	}
}
