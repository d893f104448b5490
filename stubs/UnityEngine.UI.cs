// Stand-in for Unity's UI package: only the members that src/, example/ and tests call. There is no
// drawing or layout; the values are plain stored ones.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform
		{
			get { return (RectTransform)transform; }
		}
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
	}

	public class Button : MonoBehaviour
	{
	}

	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
		public float verticalNormalizedPosition = 1.0f;
	}
}
