// Stand-in for TextMeshPro, which comes with the Unity engine and can't be had here. It only
// keeps the text it is given, rich-text tags and all; nothing is rendered.
using UnityEngine;

namespace TMPro {

	public class TextMeshProUGUI : Component {
		public string text;
	}
}
