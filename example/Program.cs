// Does the engine's part for the scripts in src/, on the stand-in in stubs/: builds the scene,
// runs its frames in real time and takes each line on standard input as one click.
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;

public static class Program {

	/// <summary>
	/// The scene: a text object and an icon object, joined as in the engine, with named blank
	/// placeholders for the sprites and clips the scripts use. The text object comes first.
	/// </summary>
	public static GameObject[] BuildScene () {
		GameObject iconObject = new GameObject ();
		iconObject.AddComponent<SpriteRenderer> ();
		Icon icon = iconObject.AddComponent<Icon> ();
		icon.cameraSprite = new Sprite { name = "camera" };
		icon.comparisonSprite = new Sprite { name = "comparison" };
		icon.timeSprite = new Sprite { name = "time" };

		GameObject textObject = new GameObject ();
		textObject.AddComponent<AudioSource> ();
		textObject.AddComponent<TextMeshProUGUI> ();
		TextfieldBehaviour textfield = textObject.AddComponent<TextfieldBehaviour> ();
		textfield.icon = icon;
		textfield.typeSound1 = new AudioClip { name = "type1" };
		textfield.typeSound2 = new AudioClip { name = "type2" };
		textfield.typeSound3 = new AudioClip { name = "type3" };
		textfield.typeSound4 = new AudioClip { name = "type4" };
		textfield.iconSound = new AudioClip { name = "icon" };
		return new[] { textObject, iconObject };
	}

	/// <summary>
	/// Calls the method of that name on every object of the scene, as the engine does for
	/// Awake, Start and Update.
	/// </summary>
	public static void Send (GameObject[] scene, string methodName) {
		foreach (GameObject gameObject in scene) {
			gameObject.SendMessage (methodName);
		}
	}

	/// <summary>
	/// True once the text field shows its whole text: nothing is left behind the transparent tag.
	/// </summary>
	public static bool IsFullyTyped (string text) {
		return text != null && text.EndsWith ("<alpha=#00>");
	}

	static void Main () {
		GameObject[] scene = BuildScene ();
		SpriteRenderer iconRenderer = scene[1].GetComponent<SpriteRenderer> ();
		TextMeshProUGUI textField = scene[0].GetComponent<TextMeshProUGUI> ();
		AudioSource audioSrc = scene[0].GetComponent<AudioSource> ();
		Sprite shownSprite = null;
		string shownText = null;
		int clipsPlayed = 0;

		void Print () {
			if (iconRenderer.sprite != shownSprite) {
				shownSprite = iconRenderer.sprite;
				Console.WriteLine ("icon " + shownSprite.name);
			}
			for (; clipsPlayed < audioSrc.playedClips.Count; clipsPlayed++) {
				Console.WriteLine ("sound " + audioSrc.playedClips[clipsPlayed].name);
			}
			if (textField.text != shownText) {
				shownText = textField.text;
				Console.WriteLine ("text " + shownText);
			}
		}

		Send (scene, "Awake");
		Console.WriteLine ("window " + Screen.width + "x" + Screen.height);
		Send (scene, "Start");
		Print ();

		// Null once standard input has ended.
		Task<string> line = Task.Run (Console.ReadLine);
		Stopwatch clock = Stopwatch.StartNew ();
		TimeSpan lastFrame = TimeSpan.Zero;
		for (int frame = 1; line != null || !IsFullyTyped (shownText); frame++) {
			TimeSpan wait = TimeSpan.FromSeconds (frame / 60.0) - clock.Elapsed;
			if (wait > TimeSpan.Zero) {
				Thread.Sleep (wait);
			}
			TimeSpan now = clock.Elapsed;
			Time.deltaTime = (float)(now - lastFrame).TotalSeconds;
			lastFrame = now;

			if (line != null && line.IsCompleted) {
				if (line.Result == null) {
					line = null;
				} else {
					Input.heldButtons.Add ("Fire1");
					line = Task.Run (Console.ReadLine);
				}
			}
			Send (scene, "Update");
			Input.heldButtons.Remove ("Fire1");
			Print ();
		}
	}
}
