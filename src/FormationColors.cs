/*
 * Maps a formation position to a colour by its place in the enum order. The goalkeeper gets one
 * colour, positions up to RB a second, up to AM a third, and all the rest, Reserve included, share
 * the last.
 */
using UnityEngine;

public static class FormationColors
{
	// One colour for each part of the team.
	public static Color GetColor(FormationData.EFormationPosition position)
	{
		if (position == FormationData.EFormationPosition.GK)
			return new Color(0.9f, 0.6f, 0.1f);
		if (position <= FormationData.EFormationPosition.RB)
			return new Color(0.2f, 0.4f, 0.9f);
		if (position <= FormationData.EFormationPosition.AM)
			return new Color(0.2f, 0.7f, 0.3f);
		return new Color(0.9f, 0.2f, 0.2f);
	}
}
