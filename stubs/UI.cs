// Stand-in for the Unity engine: UI Text and Image, TextMeshPro. Nothing is drawn; each change of
// an active Text's text is printed as one line "[object name] text", which is what a player reads.
using System;

namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = new Color(1, 1, 1);
	}

	public class Text : Graphic {
		string value = "";
		public int fontSize = 14;
		public float lineSpacing = 1;
		public string text {
			get => value;
			set {
				if (value == this.value) return;
				this.value = value;
				if (gameObject.activeInHierarchy) Console.WriteLine($"[{gameObject.name}] {value}");
			}
		}
	}

	public class Image : Graphic { }
}

namespace TMPro {
	public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
