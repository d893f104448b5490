// Small working replacement for the SmartLocalization plug-in, which no registry serves: reads a
// language's keys and texts from Languages/<code>.txt, one "key=text" a line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SmartLocalization
{
	public class LanguageManager
	{
		public static LanguageManager Instance { get; } = new LanguageManager();

		private Dictionary<string, string> texts = new Dictionary<string, string>();

		public CultureInfo GetCultureInfo(string languageCode)
		{
			return CultureInfo.GetCultureInfo(languageCode);
		}

		public void ChangeLanguage(CultureInfo culture)
		{
			texts.Clear();
			foreach (var line in File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Languages", culture.Name + ".txt")))
			{
				var split = line.IndexOf('=');
				if (split > 0)
					texts[line.Substring(0, split)] = line.Substring(split + 1);
			}
		}

		/// <summary>
		/// Null for a key the language does not hold.
		/// </summary>
		public string GetTextValue(string key)
		{
			string text;
			return texts.TryGetValue(key, out text) ? text : null;
		}
	}
}
