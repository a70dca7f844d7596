/*
 * Draws a full-screen texture whose alpha moves toward 0 or 1 each GUI pass, fading in from opaque
 * at start and after every level load.
 */
using UnityEngine;


public class fadeToBlack : MonoBehaviour {
	
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;

	/// <summary>
	/// Negative GUI depth draws over GUI with higher depth.
	/// </summary>
	private int drawDepth = -1000;
	private float alpha = 1.0f;

	private int fadeDir = -1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {
		// At 0.8 per second, a full fade from 1 to 0 takes 1.25 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01 (alpha);

		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	/// <summary>
	/// -1 fades out the texture, 1 fades it in.
	/// </summary>
	public float beginFade (int direction) {
		fadeDir = direction;
		return(fadeSpeed);
	}

	void OnLevelWasLoaded () {
		beginFade (-1);
	}
}
