// Part of the stand-in of the Unity engine (state only; nothing is drawn): the UI components.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		// Placeholder sprites have no size: the rect keeps its own.
		public void SetNativeSize() { }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class InputField : Behaviour
	{
		public string text = string.Empty;
	}

	public class CanvasScaler : Behaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);
		public float matchWidthOrHeight;
	}

	public class GraphicRaycaster : Behaviour
	{
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}
}
