/*
 * Lays out a header and one result row per matchup below it, then sizes itself to fit; the first
 * matchup uses firstRow itself and later ones use clones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIWeekResultGroup : MonoBehaviourCached
{
	public Text labelHeader;
	public UICareerResultRow firstRow;
	public float rowsOffset = 100.0f;
	public float spacing = 4.0f;
	
	public void Setup(string roundName, List<MatchUp> matchups)
	{
		labelHeader.text = roundName;
		
		// With rowsOffset 100, a row height of 40 and spacing of 4, two rows sit at -100 and -144,
		// and the group height is 188 - 4 = 184.
		var rowPos = new Vector2(0, -rowsOffset);
		var row = firstRow;
		var rowOffset = firstRow.rectTransform.rect.height + spacing;

		foreach (var matchup in matchups)
		{
			if (row == null)
			{
				row = Instantiate(firstRow);
				row.rectTransform.SetParent(transform);
				row.transform.localScale = Vector3.one;
				row.gameObjectCached.SetActive(true);
			}
			
			row.Setup(matchup);
			row.rectTransform.anchoredPosition = rowPos;
			row.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rectTransform.rect.width);
			rowPos.y -= rowOffset;
			
			row = null;
		}
		
		rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Abs(rowPos.y) - spacing);
	}
}
