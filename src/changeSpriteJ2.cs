/*
 * Mirrors player 1's avatar logic for player 2 with the poses swapped: positive pos.x shows losing
 * poses and negative shows winning ones. Each reported click alternately jitters the avatar and
 * restores it.
 */
using UnityEngine;

public class changeSpriteJ2 : MonoBehaviour {

	public SpriteRenderer J2Sprite;
	public Vector3 J2pos;
	public Vector3 J2posini;
	public move movestats;
	public Sprite J2wait;
	public Sprite J2rdy;
	public Sprite J2w;
	public Sprite J2w1;
	public Sprite J2w2;
	public Sprite J2w3;
	public Sprite J2l;
	public Sprite J2l1;
	public Sprite J2l2;
	public Sprite J2l3;
	public bool tikle;

	// Use this for initialization
	void Start () {
		J2Sprite = GetComponent<SpriteRenderer>();
		J2pos = transform.position;
		J2posini = transform.position;
	}

	// Update is called once per frame
	void Update () {
		// While J2ready is false, the wait sprite is shown and clicks are not consumed.
		if (movestats.J2ready == false) {
			J2Sprite.sprite = J2wait;
		} else {
			// The bands touch at -25, -65, -105 and -156, where the later check wins: -65 shows
			// J2w1 and -25 shows J2w.
			if (movestats.pos.x >= -25 && movestats.pos.x <= 25) {
				J2Sprite.sprite = J2rdy;
			}
			if (movestats.pos.x > 25 && movestats.pos.x <=65 ) {
				J2Sprite.sprite = J2l;
			}
			if (movestats.pos.x > 65 && movestats.pos.x <= 105) {
				J2Sprite.sprite = J2l1;
			}
			if (movestats.pos.x > 105 && movestats.pos.x < 156) {
				J2Sprite.sprite = J2l2;
			}
			if (movestats.pos.x >= 156) {
				J2Sprite.sprite = J2l3;
			}
			if (movestats.pos.x >= -65 && movestats.pos.x <= -25) {
				J2Sprite.sprite = J2w;
			}
			if (movestats.pos.x >= -105 && movestats.pos.x <= -65) {
				J2Sprite.sprite = J2w1;
			}
			if (movestats.pos.x >= -156 && movestats.pos.x <= -105) {
				J2Sprite.sprite = J2w2;
			}
			if (movestats.pos.x <= -156) {
				J2Sprite.sprite = J2w3;
			}



			// Clicks alternate between a random jitter of up to 5 units and a reset to the start
			// position.
			if (movestats.J2clic && !tikle) {
				// Each axis gets the difference of two separate random values, a net offset
				// between -5 and 5.
				J2pos.x += Random.value * 5;
				J2pos.x -= Random.value * 5;
				J2pos.y += Random.value * 5;
				J2pos.y -= Random.value * 5;

				transform.position = J2pos;
				movestats.J2clic = false;
				tikle = true;
			}


			// J2clic was cleared by the branch above, so a single click never runs both branches
			// in the same frame.
			if (movestats.J2clic && tikle) {
				J2pos.x = J2posini.x;
				J2pos.y = J2posini.y;

				transform.position = J2pos;
				movestats.J2clic = false;
				tikle = false;
			}
		}

	}
}
