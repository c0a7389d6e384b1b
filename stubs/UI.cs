// Stand-in for Unity's UI components (UnityEngine.UI) that the game's scripts use; the host lays them out
// and clicks them.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1f;
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action listener) => listeners.Add(listener);
			public void Invoke() => listeners.ForEach(listener => listener());
		}
	}
}
