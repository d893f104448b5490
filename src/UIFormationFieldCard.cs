/*
 * Shows one player's name, skill sum, current position and position color on a card, and reports a
 * full Select() through OnSelected; Setup must run first so playerData is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Link between a player and a field card.
public class UIFormationFieldCard : MonoBehaviour
{
	public Action<UIFormationFieldCard> OnSelected;
	
	public PlayerData playerData
	{
		get;
		private set;
	}
	
	public Text labelPosition;
	public Text labelName;
	public Text labelSkill;
	public Image imagePositionBg;
	public Image imageBackground;
	public UIPlayerView playerView;
	public Color colorBgNormal = Color.white;
	public Color colorTextNormal = Color.white;
	public Color colorBgSelected = Color.white;
	public Color colorTextSelected = Color.white;
	
	public void Setup(PlayerData playerData, FullTeamData teamData)
	{
		this.playerData = playerData;
		
		labelName.text = playerData.GetFullName(true);
		labelSkill.text = playerData.GetSkillSum().ToString();
		labelPosition.text = playerData.DynamicInfo.CurrentPosition.ToString();
		imagePositionBg.color = FormationColors.GetColor(playerData.DynamicInfo.CurrentPosition);
		
		playerView.Setup(playerData, teamData);
	}
	
	/// <summary>
	/// Recolors only the background and the name and skill text; the position label and its
	/// background keep the colors Setup gave them.
	/// </summary>
	public void Select(bool isSelected)
	{
		imageBackground.color = (isSelected)? colorBgSelected : colorBgNormal;
		labelSkill.color = labelName.color = (isSelected)? colorTextSelected : colorTextNormal;
	}
	
	/// <summary>
	/// Selects and notifies listeners, whereas Select(bool) changes only colors.
	/// </summary>
	public void Select()
	{
		Select(true);
		if (OnSelected != null)
			OnSelected(this);
	}
}
