public class WeekNewsItem
{
	// A language key, or the key followed by tab-separated fields shown as they are.
	public string messageKey;
	public bool isRead;
}
