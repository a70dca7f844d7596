using UnityEngine;


/// <summary>
/// Chooses the overlay sprite from move's infos and gamephase each frame.
/// </summary>
public class infos : MonoBehaviour {

	public Vector3 infopos;
	public Vector3 infoposini;
	public Vector3 infoscale;
	public Vector3 infoscaleini;
	public move movestats;
	public SpriteRenderer infoSprite;
	public Transform SpriteTransform;
	public Sprite trois;
	public Sprite deux;
	public Sprite un;
	public Sprite tap;
	public Sprite rematch;
	public Sprite j1win;
	public Sprite j2win;
	public Sprite none;

	// Use this for initialization
	void Start () {
		infoSprite = GetComponent<SpriteRenderer>();
		SpriteTransform = GetComponent<Transform>();

		infopos = SpriteTransform.position;
		infoposini = SpriteTransform.position;

		infoscale = SpriteTransform.localScale;
		infoscaleini = SpriteTransform.localScale;
	}

	// Update is called once per frame
	void Update () {
		// Puts back the start position and scale every frame.
		SpriteTransform.position = infoposini;
		SpriteTransform.localScale = infoscaleini;
		if (movestats.infos == 0) {
			infoSprite.sprite = none;
		}
		// Values 1, 2 and 3 show the three, two, one countdown.
		if (movestats.infos == 1) {
			infoSprite.sprite = trois;
		}
		if (movestats.infos == 2) {
			infoSprite.sprite = deux;
		}
		if (movestats.infos == 3) {
			infoSprite.sprite = un;
		}
		if (movestats.infos == 6) {
			infoSprite.sprite = tap;
		}
		// Win sprites follow gamephase, not infos, and are applied after the countdown and tap
		// checks so they take precedence.
		if (movestats.gamephase == 4) {
			infoSprite.sprite = j2win;
		}
		if (movestats.gamephase == 5) {
			infoSprite.sprite = j1win;
		}
	}
}
