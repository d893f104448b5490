using UnityEngine;
using UnityEngine.UI;

// Shows a player in his team's kit.
public class UIPlayerView : MonoBehaviour
{
	public Image imageKit;

	public void Setup(PlayerData playerData, FullTeamData teamData)
	{
		imageKit.color = teamData.kitColor;
	}
}
