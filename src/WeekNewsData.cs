using System.Collections.Generic;

public static class WeekNewsData
{
	// The career adds the week's news here.
	public static List<WeekNewsItem> news = new List<WeekNewsItem>();

	public static List<WeekNewsItem> GetUnreadNews()
	{
		return news.FindAll((item) => !item.isRead);
	}

	public static void MarkMessagesAsRead()
	{
		foreach (var item in news)
			item.isRead = true;
	}
}
