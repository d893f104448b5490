/*
 * One player's row in the squad list. Setup stores the player and fills the labels: the current
 * position's enum name, the short full name and the skill sum. It also shows or hides the star
 * mark. Select(bool) only recolours the background and the name and skill texts. Select()
 * highlights the row and then calls OnSelected with it. SwapOnOff toggles the swap mark.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// A row of the squad list, shaped like UIFormationFieldCard.
public class UIPlayerSelectRow : MonoBehaviourCached
{
	public Action<UIPlayerSelectRow> OnSelected;

	public PlayerData playerData
	{
		get;
		private set;
	}

	public Text labelPosition;
	public Text labelName;
	public Text labelSkill;
	public Image imageBackground;
	public GameObject starMark;
	public GameObject swapMark;
	public Color colorBgNormal = Color.white;
	public Color colorTextNormal = Color.white;
	public Color colorBgSelected = Color.white;
	public Color colorTextSelected = Color.white;

	public void Setup(PlayerData playerData, bool isStar)
	{
		this.playerData = playerData;

		labelPosition.text = playerData.DynamicInfo.CurrentPosition.ToString();
		labelName.text = playerData.GetFullName(true);
		labelSkill.text = playerData.GetSkillSum().ToString();
		starMark.SetActive(isStar);
	}

	public void Select(bool isSelected)
	{
		imageBackground.color = (isSelected)? colorBgSelected : colorBgNormal;
		// The position label keeps its colour in both states.
		labelSkill.color = labelName.color = (isSelected)? colorTextSelected : colorTextNormal;
	}

	public void Select()
	{
		Select(true);
		if (OnSelected != null)
			OnSelected(this);
	}

	// Shows or hides the mark of a player picked for a swap.
	public void SwapOnOff(bool on)
	{
		swapMark.SetActive(on);
	}
}
