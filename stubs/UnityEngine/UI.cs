// Stand-in for Unity's UI (not Unity's code): Text and Image hold what the scripts set; the start prints
// the visible texts.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		// A blank placeholder sprite has no pixels, so its native size is zero.
		public void SetNativeSize()
		{
			RectTransform rectTransform = GetComponent<RectTransform>();
			if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(0f, 0f);
		}
	}
}
