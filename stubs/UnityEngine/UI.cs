// Part of a plain stand-in for the Unity engine: the UnityEngine.UI graphics; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	// A UI element with a colour, on a RectTransform.
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : MonoBehaviour
	{
		[SerializeField] Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_Sprite;

		public Sprite sprite { set { m_Sprite = value; } }
	}

	public class RawImage : Graphic
	{
		[SerializeField] Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}
}
