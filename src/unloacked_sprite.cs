/*
 * Shows which unlock was just granted. setSprite takes the index chosen in check_unlock and sets
 * the matching sprite and caption. The bracketed part of each caption states the condition the
 * player met, so changing a threshold in check_unlock means changing the matching caption here.
 */
using UnityEngine;
using UnityEngine.UI;

public class unloacked_sprite : MonoBehaviour {

	/// <summary>
	/// Start fills this from this object's own SpriteRenderer, replacing any value set in the
	/// Inspector.
	/// </summary>
	public SpriteRenderer unloack;
	public Sprite none;
	public Text info;

	/// <summary>
	/// One sprite for each index from 1 to 17. Each must be assigned, or that unlock shows no
	/// picture.
	/// </summary>
	public Sprite u1;
	public Sprite u2;
	public Sprite u3;
	public Sprite u4;
	public Sprite u5;
	public Sprite u6;
	public Sprite u7;
	public Sprite u8;
	public Sprite u9;
	public Sprite u10;
	public Sprite u11;
	public Sprite u12;
	public Sprite u13;
	public Sprite u14;
	public Sprite u15;
	public Sprite u16;
	public Sprite u17;

	void Start () {
		unloack = GetComponent<SpriteRenderer>();
	}

	void Update () {
		
	}

	public void setSprite(int sprite)
	{
		// Indexes 1 to 17 follow the same order as the checks in check_unlock.
		switch (sprite)
		{
			case 1: 
				unloack.sprite = u1;
				info.text = "UNLOCKED - REVERSE :\n P1 need to tap the P2 zone \n P2 need to tap the P1 zone \n[play your first match]";
				break;
			case 2 : 
				unloack.sprite = u2;
				info.text = "UNLOCKED - TAP ON FIXED ZONE :\n P1 & P2 tap on a fixed zone \n(can be everywhere) \n[play 3 matchs]";
				break;
			case 3 : 
				unloack.sprite = u3;
				info.text = "UNLOCKED - ZONE TO HOLD :\n P1 & P2 hold the zone \n[play 6 matchs]";
				break;
			case 4 : 
				unloack.sprite = u4;
				info.text = "UNLOCKED - HOLD :\n P1 & P2 hold their part of the screen\n[play 12 matchs]";
				break;
			case 5: 
				unloack.sprite = u5;
				info.text = "UNLOCKED - TAP 1 FINGER :\n each one use only 1 finger to tap\n[P1 won 10 times]";
				break;
			case 6 : 
				unloack.sprite = u6;
				info.text = "UNLOCKED - TAP 2 FINGER :\n each one use only 2 finger to tap\n[P2 won 10 times]";
				break;
			case 7 : 
				unloack.sprite = u7;
				info.text = "UNLOCKED - TAP 3 FINGER :\n each one use only 3 finger to tap\n[P1 & P2 won 10 times]";
				break;
			case 8: 
				unloack.sprite = u8;
				info.text = "UNLOCKED - DO NOT TAP :\n dont u dare fucking tap the screen !\n[P1 won 20 times]";
				break;
			case 9 : 
				unloack.sprite = u9;
				info.text = "UNLOCKED - TAP 1 TIME:\n a 1 time thing to tap\n[P2 won 20 times]";
				break;
			case 10 : 
				unloack.sprite = u10;
				info.text = "UNLOCKED - HOLD ZONE UP:\n hold a moving zone\n[duel time was > to 20sec]";
				break;
			case 11: 
				unloack.sprite = u11;
				info.text = "UNLOCKED - HOLD ZONE DOWN:\n hold a moving zone\n[duel time was > to 40sec]]";
				break;
			case 12 : 
				unloack.sprite = u12;
				info.text = "UNLOCKED - HOLD ZONE MIDLE:\n hold a moving zone\n [the total of tap is above 500]";
				break;
			case 13 : 
				unloack.sprite = u13;
				info.text = "UNLOCKED - HOLD ZONE OUT:\n hold a moving zone\n[the total of tap is above 1500]";
				break;
			case 14: 
				unloack.sprite = u14;
				info.text = "UNLOACKED - TAP TO MIDLE :\n tap a moving zone\n[the total of tap is above 4500]";
				break;
			case 15 : 
				unloack.sprite = u15;
				info.text = "UNLOCKED - TAP TO OUT :\n tap a moving zone\n[you played more than 500 sec]";
				break;
			case 16 : 
				unloack.sprite = u16;
				info.text = "UNLOCKED - TAP TO TOP :\n tap a moving zone\n[you played 24 matchs]";
				break;
			case 17: 
				unloack.sprite = u17;
				info.text = "UNLOACKED - TAP TO DOWN :\n tap a moving zone\n[you played 48 matchs]";
				break;
			// Any other index, including 0, shows the blank sprite and leaves the caption from the
			// last unlock in place.
			default : 
				unloack.sprite = none;
			break;
		}
	}
}
