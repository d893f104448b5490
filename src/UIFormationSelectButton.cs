/*
 * One formation button that shows the formation's name in a selected or normal color state, and
 * raises OnSelected when Select() is called. Its Unity Button follows this component's enabled
 * flag, which is how UIFormationSelect.LockButtons blocks clicks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIFormationSelectButton : MonoBehaviourCached
{
	public Action<UIFormationSelectButton> OnSelected;

	public FormationData.EFormationType formationType
	{
		get;
		private set;
	}
	
	public Text labelName;
	public Image imageBackground;
	public Color colorBgSelected = Color.white;
	public Color colorBgNormal = Color.white;
	
	private bool inverseColors;
	
	private Button button;
	private void Awake()
	{
		button = GetComponent<Button>();
	}
	
	private void OnEnable()
	{
		button.enabled = true;
	}
	
	private void OnDisable()
	{
		button.enabled = false;
	}
	
	public void Setup(FormationData.EFormationType type, bool inverseColors)
	{
		formationType = type;
		this.inverseColors = inverseColors;
		labelName.text = FormationData.GetNameFromType(type);
		Select(false);
	}
	
	public void Select(bool isSelected)
	{
		// With inverseColors the background stays white and the label takes the selected or normal
		// color; otherwise the background is colored and the label is white.
		imageBackground.color = (inverseColors)? Color.white : (isSelected)? colorBgSelected : colorBgNormal;
		labelName.color = (inverseColors)?  (isSelected)? colorBgSelected : colorBgNormal : Color.white;
	}
	
	public void Select()
	{
		Select(true);
		if (OnSelected != null)
			OnSelected(this);
	}
}
