using UnityEngine;

/// <summary>
/// Looks up its GameObject and RectTransform once and keeps them.
/// </summary>
public class MonoBehaviourCached : MonoBehaviour
{
	private GameObject cachedGameObject;
	private RectTransform cachedRectTransform;

	public GameObject gameObjectCached
	{
		get
		{
			if (cachedGameObject == null)
				cachedGameObject = gameObject;
			return cachedGameObject;
		}
	}

	public RectTransform rectTransform
	{
		get
		{
			if (cachedRectTransform == null)
				cachedRectTransform = GetComponent<RectTransform>();
			return cachedRectTransform;
		}
	}
}
