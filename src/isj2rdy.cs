/*
 * Player 2's ready badge: the wait sprite until J2ready, the ready sprite while only player 2 is
 * ready, and nothing once both are.
 */
using UnityEngine;

public class isj2rdy : MonoBehaviour {

	public move movestats;

	public SpriteRenderer isJ2rdySprite;
	public Sprite waitRdy;
	public Sprite j2Rdy;
	public Sprite none;
	// Use this for initialization
	void Start () {
		isJ2rdySprite = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {

		if (movestats.J2ready == false) {
			isJ2rdySprite.sprite = waitRdy;
		}else if (movestats.J1ready == true && movestats.J2ready == true){
			isJ2rdySprite.sprite = none;
		}else{
			isJ2rdySprite.sprite = j2Rdy;
		}

	}
}
