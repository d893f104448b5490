/*
 * Background shared by several panels. A hide waits two end-of-frames, so a RequestShow in between
 * stops the hide and the background stays on.
 */
using System.Collections;
using UnityEngine;

public class UISharedBg : MonoBehaviour
{
	public GameObject bg;

	private bool requestedShow;
	
	void Awake()
	{
		if (!requestedShow)
			bg.SetActive(false);
	}
	
	public void RequestShow()
	{
		requestedShow = true;
		bg.SetActive(true);
		StopAllCoroutines();
	}
	
	public void RequestHide()
	{
		requestedShow = false;
		StartCoroutine(HideRoutine());
	}
	
	IEnumerator HideRoutine()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		
		bg.SetActive(false);
	}
}
