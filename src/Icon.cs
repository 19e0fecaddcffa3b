using UnityEngine;

public class Icon : MonoBehaviour {

	public Sprite cameraSprite;
	public Sprite comparisonSprite;
	public Sprite colorSprite;
	public Sprite timeSprite;

	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer> ().sprite = cameraSprite;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a SpriteRenderer on the same GameObject. It is looked up again on every call.
	/// </summary>
	public void changeSpriteTo(Sprite value){
		GetComponent<SpriteRenderer> ().sprite = value;
	}
}
