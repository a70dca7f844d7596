/*
 * Shows player 1's ready badge: the wait sprite until J1ready, the ready sprite while only player
 * 1 is ready, and nothing once both are.
 */
using UnityEngine;

public class isj1rdy : MonoBehaviour {

	public move movestats;

	public SpriteRenderer isJ1rdySprite;
	public Sprite waitRdy;
	public Sprite j1Rdy;
	public Sprite none;
	// Use this for initialization
	void Start () {
		isJ1rdySprite = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {

		if (movestats.J1ready == false) {
			isJ1rdySprite.sprite = waitRdy;
		}else if (movestats.J1ready == true && movestats.J2ready == true){
			isJ1rdySprite.sprite = none;
		}else{
			isJ1rdySprite.sprite = j1Rdy;
		}

	}
}
