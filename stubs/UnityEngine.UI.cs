// Stand-in for the game engine's UI parts (namespace UnityEngine.UI): only the members that src/
// calls. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Button : Behaviour { }

	public class Image : Behaviour
	{
		float fill = 1f;
		public Color color = Color.white;

		/// <summary>Kept within 0 to 1.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = Math.Clamp(value, 0f, 1f);
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
