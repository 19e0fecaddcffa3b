/*
 * Runs the scene from Program.BuildScene frame by frame and checks the text field's string, the
 * icon's sprite name and the played clips. Each test builds its own scene, and the constructor
 * sends Awake and Start before any frame runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps its frame time, buttons and random numbers in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the scene that the example builds, frame by frame, as the engine would.
/// </summary>
public class GameTests {

	readonly GameObject[] scene = Program.BuildScene ();

	public GameTests () {
		// The frame time is static, so it is reset here; tests that need another value set it
		// after this runs.
		Time.deltaTime = 1 / 60f;
		Program.Send (scene, "Awake");
		Program.Send (scene, "Start");
	}

	/// <summary>
	/// The button is held for exactly one Update and then released, so GetButton sees it on that
	/// frame only.
	/// </summary>
	void Frame (bool click = false) {
		if (click) {
			Input.heldButtons.Add ("Fire1");
		}
		Program.Send (scene, "Update");
		Input.heldButtons.Remove ("Fire1");
	}

	string Text () {
		return scene[0].GetComponent<TextMeshProUGUI> ().text;
	}

	string Visible () {
		// An empty string comes back when the text lacks the opaque and transparent tags.
		return Regex.Match (Text (), "^<alpha=#FF>(.*)<alpha=#00>").Groups[1].Value;
	}

	bool Typed () {
		return Program.IsFullyTyped (Text ());
	}

	string Sprite () {
		return scene[1].GetComponent<SpriteRenderer> ().sprite.name;
	}

	List<string> Clips () {
		return scene[0].GetComponent<AudioSource> ().playedClips.Select (clip => clip.name).ToList ();
	}

	void TypeFully () {
		// The 1000-frame cap turns text that never finishes into a failed assert instead of an
		// endless loop.
		for (int frame = 0; frame < 1000 && !Typed (); frame++) {
			Frame ();
		}
		Assert.True (Typed ());
	}

	[Fact]
	public void StartShowsTheStripAndTheCameraAndTypesTheWelcomeOneLetterEverySixFrames () {
		// Awake and Start have already set the resolution and the sprite.
		Assert.Equal ((1920, 240), (Screen.width, Screen.height));
		Assert.Equal ("camera", Sprite ());
		string welcome = null;
		for (int frame = 1; frame < 1000 && !Typed (); frame++) {
			string before = Text ();
			Frame ();
			// With 1/60 s frames the text changes only on every sixth frame; frame 12, for
			// example, has revealed two letters, not counting tags.
			if (frame % 6 != 0) {
				Assert.Equal (before, Text ());
				continue;
			}
			Match typed = Regex.Match (Text (), "^<alpha=#FF>(.*)<alpha=#00>(.*)$");
			// The first typing frame fixes the whole string, revealed plus hidden, and every later
			// frame must match it.
			welcome ??= typed.Groups[1].Value + typed.Groups[2].Value;
			Assert.Equal (welcome, typed.Groups[1].Value + typed.Groups[2].Value);
			Assert.Equal (frame / 6, Regex.Replace (typed.Groups[1].Value, "<[^>]*>", "").Length);
			Assert.DoesNotMatch ("<[^>]*$", typed.Groups[1].Value);
		}
		Assert.True (Typed ());
		Assert.StartsWith ("Welcome to <b>", welcome);
	}

	[Fact]
	public void ATypingClipPlaysOnTheFrameThatRevealsALetterButNotASpace () {
		for (int frame = 1; frame <= 6 * 20; frame++) {
			int clips = Clips ().Count;
			Frame ();
			if (frame % 6 == 0) {
				// A step that skips a tag reveals the letter before it too.
				bool space = Regex.Replace (Visible (), "<[^>]*>", "").EndsWith (" ");
				Assert.Equal (space ? clips : clips + 1, Clips ().Count);
				Assert.True (space || Clips ()[clips].StartsWith ("type"));
			}
		}
		Assert.StartsWith ("Welcome to ", Visible ());
	}

	[Fact]
	public void AClickWhileTheTextTypesChangesNothing () {
		// Frame 33 is the click. By frame 36, six letters are expected, which is one letter per
		// six frames even at 0.1 s per frame.
		Time.deltaTime = 0.1f;
		for (int frame = 1; frame <= 32; frame++) {
			Frame ();
		}
		string before = Text ();
		int clips = Clips ().Count;
		Frame (click: true);
		Assert.Equal (before, Text ());
		Assert.Equal (clips, Clips ().Count);
		Assert.Equal ("camera", Sprite ());
		for (int frame = 34; frame <= 36; frame++) {
			Frame ();
		}
		Assert.Equal ("Welcom", Visible ());
	}

	[Fact]
	public void AClickOnceTypedAndASecondLaterDrawsAChallengeAndItsIcon () {
		// Every text types out in under a second at this frame time.
		Time.deltaTime = 0.001f;
		var spritesSeen = new HashSet<string> ();
		for (int draw = 0; draw < 20; draw++) {
			TypeFully ();
			string typed = Text ();
			// A click just after the text finishes typing leaves the text unchanged.
			Frame (click: true);
			Assert.Equal (typed, Text ());

			// This single frame adds one whole second before the next click.
			Time.deltaTime = 1;
			Frame ();
			Time.deltaTime = 0.001f;
			int clips = Clips ().Count;
			Frame (click: true);
			Assert.Equal ("icon", Clips ()[clips]);
			Assert.StartsWith ("<alpha=#FF>T<alpha=#00>he first one to ", Text ());
			// Comparison challenges show the comparison sprite and every other challenge shows the
			// time sprite.
			string sprite = Text ().Contains (" object of the following kind ") ? "comparison" : "time";
			Assert.Equal (sprite, Sprite ());
			spritesSeen.Add (sprite);
		}
		Assert.Equal (2, spritesSeen.Count);
	}
}
