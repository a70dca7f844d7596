/*
 * Runs one duel as a tug of war over this object's x position. The duel moves through phases held
 * in gamephase. In phase 0 each player taps their own half of the screen to get ready. A countdown
 * built from the wait coroutine then passes through phase 2 into phase 3, the duel itself, and
 * phase 4 or 5 records a win by P2 or P1. Press zones call the press methods, which push the
 * position toward one side, and reaching ±156 ends the duel. After a win the next tap records the
 * match in GlobalVariables, saves and changes scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class move : MonoBehaviour {

	public int	gameChanger;

	public Vector3 pos;
	public bool	J1ready;
	public bool	J2ready;
	public bool	J1clic;
	public bool J2clic;
	public float actualtime;
	public float dueltime;
	public bool countdown;
	public bool Coroutine;
	public int	infos;

	public bool isP1pressed;
	public bool isP2pressed;
	public bool needToHold;
	public float TapForce = 50f;
	public float NoTapCounterForce = 0.07f;

	public int	gamephase;

	public GameObject PRESSZONES;
	private Camera cam;

	void Start () {	
		pos = transform.position;
		dueltime = 0;
		GameObject.Find("PRESS ZONES").SetActive(false);
	}

	 void Update () {

		// Counts only while the duel is on, and it is reset when the duel starts, so at the win
		// screen it holds that duel's length.
		if (gamephase == 3)
			dueltime += Time.deltaTime;
		if (isP1pressed || isP2pressed)
		{
			holdingFunction();
		}
		if (J1ready == true && J2ready == true && gamephase == 0)
		{
			if(countdown == false && Coroutine == false)
				StartCoroutine(wait(1f));
			// infos is set to 1 once both players are ready and goes up by one after each finished
			// 1 s wait. The wait after it reaches 3 starts the duel, about three seconds in all.
			if (countdown == true && infos == 3) {
				countdown = false;
				gamephase = 2;
			}
			else if (countdown == true && infos <= 3) {
				countdown = false;
				infos++;
			}
		}
		if (gamephase == 2) {
			infos = 6;
			if (countdown == false && Coroutine == false)
				StartCoroutine(wait(0.5f));
			dueltime = 0;
			gamephase = 3;
			PRESSZONES.SetActive(true);

		}
		if (gamephase == 3)
		{
			if (countdown == true)
			{
				infos = 0;
				countdown = false;
			}
			// With no touch, the marker drifts back toward 0 by NoTapCounterForce each frame, so
			// the pull depends on frame rate. Near 0 it can overshoot: 0.03 becomes -0.04, then
			// returns to 0.03.
			if (Input.touchCount <= 0){
				if (pos.x < 0f) {
					pos.x += NoTapCounterForce;
					transform.position = pos;
				}
				else if (pos.x > 0f) {
					pos.x -= NoTapCounterForce;
					transform.position = pos;
				}
			}
		}
		if(gamephase == 4 || gamephase == 5)
		{
			// Hides the zones and waits 0.3 s before a tap may leave. This keeps the winning tap
			// from also closing the result screen. The zones hide even when the start timer still
			// runs or has just ended.
			PRESSZONES.SetActive(false);
			if (countdown == false && Coroutine == false){
				StartCoroutine(wait(0.3f));
			}
			// After the 0.3 s wait, the first click counts the match once, lowers the ad counter
			// only while ads are on, keeps the longest duel time, saves and calls ChangeScene(1).
			if (countdown == true && Input.GetMouseButtonDown(0))
			{
				countdown = false;
				GlobalVariables.GamesPlayed++;
				if (GlobalVariables.ADS)
					GlobalVariables.AddCounter--;
				if (GlobalVariables.MaxTimeForaDuel < dueltime)
					GlobalVariables.MaxTimeForaDuel = dueltime;
				GlobalVariables.variables.Save();
				GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(1);
			}
		}
		if (gamephase == 0 && Input.GetMouseButtonDown(0))
		{
			if (J1ready == true && J2ready == true)
				return;
			// Each click toggles the ready state of the half it lands on; a click exactly on the
			// middle line changes neither. Once both are ready, the early return above stops any
			// further toggling.
			if (Input.mousePosition.x > Screen.width/2  && J2ready == false)
				J2ready = true;
			else if (Input.mousePosition.x > Screen.width/2 && J2ready == true)
				J2ready = false;
			if (Input.mousePosition.x < Screen.width/2  && J1ready == false)
				J1ready = true;
			else if (Input.mousePosition.x < Screen.width/2 && J1ready == true)
				J1ready = false;
			if (J2ready == true && J1ready == true && infos == 0)
				infos = 1;
		}
	}

	/// <summary>
	/// Sets countdown after sec real seconds. Coroutine marks a wait in progress, so Update runs at
	/// most one at a time, and Update clears countdown to use up each finish. Because real time is
	/// used, a time scale of zero does not stall it.
	/// </summary>
	IEnumerator wait(float sec)
	{
		countdown = false;
		Coroutine = true;
		yield return new WaitForSecondsRealtime(sec);
		countdown = true;
		Coroutine = false;
	}

	/// <summary>
	/// Pushes toward P2's side by TapForce. Starting from 0 with 50 per tap, the fourth tap reaches
	/// -200, which is clamped to -156 and sets phase 4. The phase check credits the win only once,
	/// even if taps keep arriving after the end.
	/// </summary>
	public void P2press()
	{
		if (needToHold)
			return;
		J2clic = true;
		pos.x -= TapForce;
		GlobalVariables.TotalTap++;
		if(pos.x <= -156 || pos.x >= 156)
		{
			pos.x = -156;
			if (gamephase != 4 && gamephase != 5)
				GlobalVariables.P2Win++;
			gamephase = 4;
		}
		else
			transform.position = pos;
	}
	public void P1press()
	{
		if (needToHold)
			return;
		J1clic = true;
		pos.x += TapForce;
		GlobalVariables.TotalTap++;
		if(pos.x <= -156 || pos.x >= 156)
		{
			pos.x = 156;
			if (gamephase != 4 && gamephase != 5)
				GlobalVariables.P1Win++;
			gamephase = 5;
		}
		else
			transform.position = pos;
	}
	/// <summary>
	/// Moves the marker the opposite way from P1press, and a win this way is credited to P2.
	/// P2NoPress mirrors this for P1.
	/// </summary>
	public void P1NoPress()
	{
		if (needToHold)
			return;
		J1clic = true;
		pos.x -= TapForce;
		GlobalVariables.TotalTap++;
		if(pos.x <= -156 || pos.x >= 156)
		{
			pos.x = -156;
			if (gamephase != 4 && gamephase != 5)
				GlobalVariables.P2Win++;
			gamephase = 4;
		}
		else
			transform.position = pos;
	}
	public void P2NoPress()
	{
		if (needToHold)
			return;
		J2clic = true;
		pos.x += TapForce;
		GlobalVariables.TotalTap++;
		if(pos.x <= -156 || pos.x >= 156)
		{
			pos.x = 156;
			if (gamephase != 4 && gamephase != 5)
				GlobalVariables.P1Win++;
			gamephase = 5;
		}
		else
			transform.position = pos;
	}
		
	/// <summary>
	/// Ten times TapForce is 500, which passes 156 from any position in range, so one call always
	/// ends the duel for P1. Unlike the other press methods, it ignores needToHold.
	/// </summary>
	public void P1press_1time()
	{
		J1clic = true;
		pos.x += TapForce*10;
		GlobalVariables.TotalTap++;
		if(pos.x <= -156 || pos.x >= 156)
		{
			pos.x = 156;
			if (gamephase != 4 && gamephase != 5)
				GlobalVariables.P1Win++;
			gamephase = 5;
		}
		else
			transform.position = pos;
	}

	public void P2press_1time()
	{
		J2clic = true;
		pos.x -= TapForce*10;
		GlobalVariables.TotalTap++;
		if(pos.x <= -156 || pos.x >= 156)
		{
			pos.x = -156;
			if (gamephase != 4 && gamephase != 5)
				GlobalVariables.P2Win++;
			gamephase = 4;
		}
		else
			transform.position = pos;
	}

	public void onPointerDownP1Button()
	{
		isP1pressed = true;
	}

	public void onPointerUpP1Button()
	{
		isP1pressed = false;
	}

	public void onPointerDownP2Button()
	{
		isP2pressed = true;
	}
	public void onPointerUpP2Button()
	{
		isP2pressed = false;
	}
	/// <summary>
	/// Called every frame while a button is held, so the push of TapForce/4 = 12.5 and the TotalTap
	/// increase happen once per frame. From 0, the thirteenth frame reaches 162.5 and wins. Holding
	/// both buttons moves nothing.
	/// </summary>
	public void holdingFunction()
	{
		// Once the marker sits at a bound, holding credits nothing further.
		if (pos.x <= -156 || pos.x >= 156)
			return;
		if (isP1pressed && isP2pressed)
			return;
		if (isP1pressed && (needToHold == true))
		{
			J1clic = true;
			pos.x += TapForce/4;
			GlobalVariables.TotalTap++;
			if(pos.x <= -156 || pos.x >= 156)
			{
				pos.x = 156;
				if (gamephase != 4 && gamephase != 5)
					GlobalVariables.P1Win++;
				gamephase = 5;
			}
			else
				transform.position = pos;
		}
		else if (isP2pressed && (needToHold == true))
		{
			J2clic = true;
			pos.x -= TapForce/4;
			GlobalVariables.TotalTap++;
			if(pos.x <= -156 || pos.x >= 156)
			{
				pos.x = -156;
				if (gamephase != 4 && gamephase != 5)
					GlobalVariables.P2Win++;
				gamephase = 4;
			}
			else
				transform.position = pos;
		}
	} 
}
