/*
 * Drives the on-screen text box. It first shows a welcome line. On a Fire1 press, once the current
 * text has fully appeared and more than a second has passed, it fetches a new challenge from
 * ChallengeGenerator, sets the matching icon and plays a sound. Every sixth frame,
 * updateTypewriter reveals one more character, or a whole rich-text tag, by toggling TextMeshPro
 * alpha tags and playing a random typing sound for each non-space character.
 */
using UnityEngine;
using TMPro;
using System.Timers;

public class TextfieldBehaviour : MonoBehaviour 
{
	const int TIME_TO_NEXT_CHALLENGE = 1;

	float elapsedTime;
	string typewriterText = "Willkommen zu <b>Conference Call Contest</b>! Mit einem Klick geht’s los.";

	ChallengeGenerator challengeGen = new ChallengeGenerator ();
	bool typewriterFinished;

	int typewriterPosition;

	System.Timers.Timer typeTimer = new System.Timers.Timer (250);

	public AudioClip advanceSound;
	public AudioClip typeSound1;
	public AudioClip typeSound2;
	public AudioClip typeSound3;
	public AudioClip typeSound4;
	public AudioClip iconSound;


	private AudioSource audioSrc;
	public Icon icon;
	private int currentFrame;


	void Awake(){
		Screen.SetResolution (1920, 240, false);
	}
	// Use this for initialization
	void Start () 
	{
		icon.changeSpriteTo(icon.cameraSprite);
		if (challengeGen.language == "ENG") {
			typewriterText = "Welcome to <b>Conference Call Contest</b>! Please continue by clicking.";
		}
		audioSrc = GetComponent<AudioSource>();
		typeTimer.Elapsed += onTimer;
		typeTimer.AutoReset = true;
		typeTimer.Enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		elapsedTime += Time.deltaTime;
		currentFrame++;
		if (Input.GetButton ("Fire1") && elapsedTime > TIME_TO_NEXT_CHALLENGE && isTypeWriterFinished()) {
			// Resetting these three counters restarts the reveal from the first character of the
			// new text.
			elapsedTime = 0;
			currentFrame = 0;
			typewriterPosition = 0;
			typewriterText = challengeGen.NewChallenge;
			// COLOR_RACE and MEDIA_RACE both show the time sprite, and COMPARISON shows the
			// comparison sprite.
			if (challengeGen.category == "COLOR_RACE") {
				icon.changeSpriteTo(icon.timeSprite);
			} else if (challengeGen.category == "MEDIA_RACE") {
				icon.changeSpriteTo(icon.timeSprite);
			} else if (challengeGen.category == "COMPARISON") {
				icon.changeSpriteTo(icon.comparisonSprite);
			}
			audioSrc.PlayOneShot (iconSound);
		}

		//Typewriter Revealing Letter by Letter

		//Performance: Only update every 6 frames
		if (!isTypeWriterFinished() && currentFrame % 6 == 0) {
			updateTypewriter ();
		}

	}

	void updateTypewriter()
	{
		typewriterPosition++;
		string revealedLetter = typewriterText.Substring (typewriterPosition - 1, 1);
		// When the next character opens a tag, the position jumps past its closing ">" so no tag
		// appears half-typed. In "a<b>c", revealing "a" moves the position from 1 to 4, showing
		// "a<b>" and hiding "c".
		if (typewriterPosition < typewriterText.Length - 1 &&typewriterText.Substring (typewriterPosition, 1) == "<") {
			do {
				typewriterPosition++;
			} while (typewriterText.Substring (typewriterPosition, 1) != ">") ;
			typewriterPosition++;

		}
		// The unrevealed rest stays in the string at zero alpha, so it keeps its layout space and
		// revealed words do not shift as the text grows.
		string tmpTypewriterText = "<alpha=#FF>" + typewriterText.Substring (0, typewriterPosition) + "<alpha=#00>" + typewriterText.Substring (typewriterPosition, typewriterText.Length - typewriterPosition);
		if (revealedLetter != " ") {
			// Four equal quarters of Random.value choose among the four typing sounds.
			float randSound = UnityEngine.Random.value;
			if (randSound > .75f) {
				audioSrc.PlayOneShot(typeSound1);
			} else if (randSound > .5f) {
				audioSrc.PlayOneShot(typeSound2);
			} else if (randSound > .25f) {
				audioSrc.PlayOneShot(typeSound3);
			} else {
				audioSrc.PlayOneShot(typeSound4);
			}
		}



		GetComponent<TextMeshProUGUI>().text = tmpTypewriterText;

	}

	bool isTypeWriterFinished(){
		// True once every character is revealed. It gates both new clicks in Update and further
		// reveal steps.
		return typewriterPosition >= typewriterText.Length;
	}

	void OnDestroy ()
	{
		typeTimer.Dispose ();
	}

	private void onTimer(System.Object source, ElapsedEventArgs e){

	}
}
