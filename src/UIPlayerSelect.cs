/*
 * Builds a scrolling list with one row per player, ordered goalkeeper, other starters, bench, then
 * injured or carded players, and keeps a map from player to row. Each row's callback keeps a
 * single selectedRow and forwards the chosen player through OnSelected. Select, SwapUpdate and
 * SnapTo find rows through the same map, and Update drives the scroll arrows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerSelect : MonoBehaviourCached
{
	public Action<PlayerData> OnSelected;
		
	public ScrollRect scrollRect;
	public GameObject arrowUp;
	public GameObject arrowDown;
		
	public UIPlayerSelectRow firstRow;
	public float spacing;

	private UIPlayerSelectRow selectedRow;
	private Dictionary<PlayerData, UIPlayerSelectRow> allRows = new Dictionary<PlayerData, UIPlayerSelectRow>();
	
	public void Setup(List<PlayerData> players, PlayerData firstSelectPlayer, PlayerData starPlayer, bool sortByPitchIndex, bool keepScrollValue)
	{
		firstRow.gameObjectCached.SetActive(false);
		// The old scroll position is kept only on request; otherwise the list opens at the top
		// (1.0).
		var scrollValue = (keepScrollValue)? scrollRect.verticalNormalizedPosition : 1.0f;
		
		allRows.Clear();
		// Child 0 is the hidden firstRow and is kept; the other children are rows from the
		// previous Setup.
		for (int i = 1; i < transform.childCount; ++i)
			Destroy(transform.GetChild(i).gameObject);

		// Reset
		selectedRow = null;
		
		// Prepare sorted lists
		List<PlayerData> starters = new List<PlayerData>(players.Count);
		List<PlayerData> reserves = new List<PlayerData>(players.Count);
		List<PlayerData> injured = new List<PlayerData>(players.Count);
		PlayerData goalie = null;
		foreach (var playerData in players)
		{
			// An injury or any card takes priority, so an unavailable starter is listed at the end
			// rather than at their position. Only one goalkeeper is kept, and a later GK replaces
			// an earlier one.
			if (playerData.DynamicInfo.IsInjured || playerData.DynamicInfo.Card != FormationData.EPlayerCard.None)
				injured.Add(playerData);
			else if (playerData.DynamicInfo.CurrentPosition == FormationData.EFormationPosition.Reserve)
				reserves.Add(playerData);
			else if (playerData.DynamicInfo.CurrentPosition == FormationData.EFormationPosition.GK)
				goalie = playerData;
			else
				starters.Add(playerData);
		}
		
		injured.Sort(FormationPositionHelper.BestPositionSort);
		if (sortByPitchIndex)
		{
			starters.Sort(FormationPositionHelper.PitchIndexSort);
			reserves.Sort(FormationPositionHelper.BenchedIndexSort);
		}
		else
		{
			starters.Sort(FormationPositionHelper.CurrentPositionSort);
			reserves.Sort(FormationPositionHelper.BenchedIndexSort);
		}
		if (goalie != null)
			starters.Insert(0, goalie);
		// From here, starters holds the full display order.
		starters.AddRange(reserves);
		starters.AddRange(injured);
		
		UIPlayerSelectRow row = null;
		var rowPos = Vector2.zero;
		// Rows stack downward: with a row height of 60 and spacing of 4, rows sit at y 0, -64 and
		// -128, and the content height becomes 192 - 4 = 188.
		var rowOffset = firstRow.rectTransform.rect.height + spacing;

		// Create rows
		foreach (var player in starters)
		{
			// Create new row UI
			if (row == null)
			{
				row = Instantiate(firstRow);
				row.rectTransform.SetParent(transform);
				row.transform.localScale = Vector3.one;
				row.gameObjectCached.SetActive(true);
			}
			
			// Setup newly created row
			row.Setup(player, player == starPlayer);
			row.rectTransform.anchoredPosition = rowPos;
			row.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rectTransform.rect.width);
			rowPos.y -= rowOffset;
			
			row.OnSelected = (nextSelectedRow) => 
			{
				if (selectedRow == nextSelectedRow)
					return;
							
				if (selectedRow != null)
					selectedRow.Select(false);
				
				selectedRow = nextSelectedRow;

				if (OnSelected != null)
					OnSelected(selectedRow.playerData);
			};
			
			// Add throws if the same player appears twice in players.
			allRows.Add(player, row);
			row = null;
		}
		
		rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Abs(rowPos.y) - spacing);
		
		// The first selection happens with the list at the top, then the saved scroll value is
		// restored. With no firstSelectPlayer, an empty players list makes starters[0] throw.
		scrollRect.verticalNormalizedPosition = 1.0f;
		allRows[(firstSelectPlayer != null)? firstSelectPlayer : starters[0]].Select();
		scrollRect.verticalNormalizedPosition = scrollValue;
	}
	
	public void Select(PlayerData playerData, bool snapSelect = false)
	{
		if (!allRows.ContainsKey(playerData))
			throw new UnityException("Failed to find row for player: " + playerData.GetFullName(true));

		if (selectedRow != null)
			selectedRow.Select(false);

		selectedRow = allRows[playerData];
		selectedRow.Select(true);
		
		if (snapSelect)
			SnapTo(playerData);
	}
	
	public void SwapUpdate(PlayerData playerData, bool on)
	{
		allRows[playerData].SwapOnOff(on);
	}
	
	public void SnapTo(PlayerData playerData)
	{
		if (playerData == null)
			throw new UnityException("Can't snap to NULL!");
		
		UIPlayerSelectRow row;
		if (!allRows.TryGetValue(playerData, out row))
			throw new UnityException("No row for data: " + playerData.GetFullName(true));

		Canvas.ForceUpdateCanvases();
		// After ForceUpdateCanvases refreshes the layout, the content is moved so the row lines up
		// with the content origin inside the scroll rect. A normalized position below zero is
		// clamped to the bottom.
		rectTransform.anchoredPosition = (Vector2)(scrollRect.transform.InverseTransformPoint(transform.position)
											   - scrollRect.transform.InverseTransformPoint(row.transform.position));
		if (scrollRect.verticalNormalizedPosition < 0.0f)
			scrollRect.verticalNormalizedPosition = 0.0f;
	}

	void Update()
	{
		// The up arrow shows below 0.95 and the down arrow above 0.05.
		arrowUp.SetActive(scrollRect.verticalNormalizedPosition < 0.95f);
		arrowDown.SetActive(scrollRect.verticalNormalizedPosition > 0.05f);
	}
}
