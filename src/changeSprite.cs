/*
 * Drives player 1's avatar from the shared move state. While the player is not ready it shows the
 * wait sprite. Once ready, the sign and distance of pos.x choose a winning (positive) or losing
 * (negative) pose, and each reported click alternately jitters the avatar and snaps it back.
 */
using UnityEngine;


public class changeSprite : MonoBehaviour {

	public SpriteRenderer J1Sprite;
	public Vector3 J1pos;
	public Vector3 J1posini;
	public move movestats;
	public Sprite J1wait;
	public Sprite J1rdy;
	public Sprite J1w;
	public Sprite J1w1;
	public Sprite J1w2;
	public Sprite J1w3;
	public Sprite J1l;
	public Sprite J1l1;
	public Sprite J1l2;
	public Sprite J1l3;
	public bool tikle;

	// Use this for initialization
	void Start () {
		J1Sprite = GetComponent<SpriteRenderer>();
		J1pos = transform.position;
		J1posini = transform.position;
	}

	// Update is called once per frame
	void Update () {
		// Until J1ready is set, none of the position or click handling below runs.
		if (movestats.J1ready == false) {
			J1Sprite.sprite = J1wait;
		} else {
			// The bands touch at -25, -65, -105 and -156. There, the later check wins, so -65
			// shows J1l1 and -25 shows J1l.
			if (movestats.pos.x >= -25 && movestats.pos.x <= 25) {
				J1Sprite.sprite = J1rdy;
			}
			if (movestats.pos.x > 25 && movestats.pos.x <=65 ) {
				J1Sprite.sprite = J1w;
			}
			if (movestats.pos.x > 65 && movestats.pos.x <= 105) {
				J1Sprite.sprite = J1w1;
			}
			if (movestats.pos.x > 105 && movestats.pos.x < 156) {
				J1Sprite.sprite = J1w2;
			}
			if (movestats.pos.x >= 156) {
				J1Sprite.sprite = J1w3;
			}
			if (movestats.pos.x >= -65 && movestats.pos.x <= -25) {
				J1Sprite.sprite = J1l;
			}
			if (movestats.pos.x >= -105 && movestats.pos.x <= -65) {
				J1Sprite.sprite = J1l1;
			}
			if (movestats.pos.x >= -156 && movestats.pos.x <= -105) {
				J1Sprite.sprite = J1l2;
			}
			if (movestats.pos.x <= -156) {
				J1Sprite.sprite = J1l3;
			}
			//petit random deplacement quand on clique
			if (movestats.J1clic && !tikle) {
				// Adding and subtracting separate random amounts gives a net offset between -5 and
				// 5 on each axis.
				J1pos.x += Random.value * 5;
				J1pos.x -= Random.value * 5;
				J1pos.y += Random.value * 5;
				J1pos.y -= Random.value * 5;

				transform.position = J1pos;
				movestats.J1clic = false;
				tikle = true;
			}


			// The branch above clears J1clic, so at most one of the two branches runs for a given
			// click.
			if (movestats.J1clic && tikle) {
				J1pos.x = J1posini.x;
				J1pos.y = J1posini.y;

				transform.position = J1pos;
				movestats.J1clic = false;
				tikle = false;
			}
		}
	}
}
