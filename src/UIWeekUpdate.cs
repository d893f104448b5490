/*
 * Lists unread week news as localized text rows in a scroll view and lays them out from their
 * measured heights. It plays a win sound when any message key contains won. Disabling the panel
 * marks the news as read and releases the shared background.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class UIWeekUpdate : MonoBehaviourCached
{
	public Text labelHeader;
	public Text firstRow;
	public RectTransform rowParent;
	public ScrollRect scrollRect;
	public GameObject arrowUp;
	public GameObject arrowDown;
	public UISharedBg sharedBg;
	public AudioSource audioWon;
	
	public float spacing = 4.0f;

	private bool needsArrows;

	void OnDisable()
	{
		WeekNewsData.MarkMessagesAsRead();
		sharedBg.RequestHide();
	}
	
	public void Show()
	{
		// DestroyImmediate lowers childCount at once; a deferred Destroy would leave child 1 in
		// place and the loop would not end.
		while (rowParent.childCount > 1)
			DestroyImmediate(rowParent.GetChild(1).gameObject);
		
		firstRow.gameObject.SetActive(false);
		
		var allNews = WeekNewsData.GetUnreadNews();
		if (allNews.Count == 0)
			return;
		
		labelHeader.text = "UPDATE";
		
		Text row = null;
		var languageManager = LanguageManager.Instance;
		foreach (var news in allNews)
		{
			if (row == null)
			{
				row = Instantiate(firstRow);
				row.rectTransform.SetParent(rowParent);
				row.transform.localScale = Vector3.one;
				row.gameObject.SetActive(true);
			}
			
			// Keys hold tab-separated parts: only the first is localized and the rest are appended
			// as they are, so a key followed by 3 and 5 gives the localized text followed by 35.
			var splits = news.messageKey.Split('\t');
			
			string text = string.Format("{0}", languageManager.GetTextValue(splits[0]));
			for (int i = 1; i < splits.Length; ++i)
				text += splits[i];
			
			row.text = text;
			row.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rowParent.rect.width);

			row = null;
		}
		
		gameObject.SetActive(true);
		sharedBg.RequestShow();
		
		// Layout is refreshed after activation so each wrapped text row reports its real height
		// before positions are set; inactive children such as the hidden firstRow are skipped.
		Canvas.ForceUpdateCanvases();
		
		var rowPos = Vector2.zero;
		
		for (int i = 1; i < rowParent.childCount; ++i)
		{
			var tr = rowParent.GetChild(i).GetComponent<RectTransform>();
			if (!tr.gameObject.activeSelf)
				continue;
			
			tr.anchoredPosition = rowPos;
			rowPos.y -= tr.rect.height + spacing;
		}
		
		rowParent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Abs(rowPos.y) - spacing);
		
		scrollRect.verticalNormalizedPosition = 1.0f;
		
		needsArrows = (scrollRect.content.rect.height > scrollRect.transform.GetChild(0).GetComponent<RectTransform>().rect.height);
		if (!needsArrows)
		{
			arrowUp.SetActive(false);
			arrowDown.SetActive(false);
		}

		if (allNews.Find((w) => { return w.messageKey.ToLower().Contains("won"); }) != null)
			audioWon.Play();
	}
	
	void Update()
	{
		if (!needsArrows)
			return;
		
		arrowUp.SetActive(scrollRect.verticalNormalizedPosition < 0.95f);
		arrowDown.SetActive(scrollRect.verticalNormalizedPosition > 0.05f);
	}
}
