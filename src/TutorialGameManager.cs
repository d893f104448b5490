using UnityEngine;

/// <summary>
/// The tutorial game's manager; the menu scene only switches it off.
/// </summary>
public class TutorialGameManager : MonoBehaviour
{
	public static TutorialGameManager Instance
	{
		get;
		private set;
	}

	public static bool HasInstance
	{
		get { return Instance != null; }
	}

	void Awake()
	{
		Instance = this;
	}
}
