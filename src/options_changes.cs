/*
 * Drives the options screen. Each frame it rewrites the labels from the shared settings, and each
 * button flips one setting and saves at once. Reset clears all statistics and unlocks after
 * several confirming presses, but keeps the ad, music and sound settings. Every button ignores
 * presses in the first 0.3 seconds after the screen starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class options_changes : MonoBehaviour {

	public Text ADS;
	public Text music;
	public Text sounds;
	public Text reset;
	public GameObject adstext;
	public GameObject musictext;
	public GameObject soundstext;
	public GameObject resettext;
	/// <summary>
	/// Presses still needed before reset takes effect.
	/// </summary>
	public int sure_reset = 3;
	private Touch[] alltouch;
	public float timepassed;

	void Start ()
	{
		timepassed = 0;
	}

	void Update () {

		timepassed += Time.deltaTime;
		// The labels are rebuilt every frame, so they follow changes made by these buttons or by
		// any other script without an extra call.
		if (GlobalVariables.sounds == true)
			sounds.text = "SOUNDS : ON";
		else if (GlobalVariables.sounds == false)
			sounds.text = "SOUNDS : OFF";
		if (GlobalVariables.music == true)
			music.text = "MUSIC : ON";
		else if (GlobalVariables.music == false)
			music.text = "MUSIC : OFF";
		if (GlobalVariables.ADS == true)
			ADS.text = "ADS : ON \n(next in " + GlobalVariables.AddCounter.ToString() + " games)";
		else if (GlobalVariables.ADS == false)
			ADS.text = "ADS : OFF \n no $ for me :( ";
	}

	public void ads_clic()
	{
		if (timepassed >= 0.3f)
		{
			if (GlobalVariables.ADS == true)
			{
				GlobalVariables.ADS = false;
				GlobalVariables.variables.Save();
			}
			else
			{
				GlobalVariables.ADS = true;
				GlobalVariables.variables.Save();
			}
		}
	}
		
	public void music_clic()
	{
		if (timepassed >= 0.3f)
		{
			if (GlobalVariables.music == true)
			{
				GlobalVariables.music = false;
				GlobalVariables.variables.Save();
			}
			else
			{
				GlobalVariables.music = true;
				GlobalVariables.variables.Save();
			}
		}
	}

	public void sounds_clic()
	{
		if (timepassed >= 0.3f)
		{
			if (GlobalVariables.sounds == true)
			{
				GlobalVariables.sounds = false;
				GlobalVariables.variables.Save();
			}
			else
			{
				GlobalVariables.sounds = true;
				GlobalVariables.variables.Save();
			}
		}
	}

	public void return_clic()
	{
		if (timepassed >= 0.3f)
		{
			// No save is needed here, since each toggle has already saved.
			GameObject.Find("SceneChanger").GetComponent<PublicChangeScene>().ChangeScene(1);
		}
	}
		
	public void reset_clic()
	{
		if (timepassed >= 0.3f)
		{
			// Starting from 3, the first three presses show 3, 2 and 1 while counting down, and
			// the fourth clears everything. sure_reset then goes back to 3, so another reset again
			// needs four presses.
			if (sure_reset <= 0)
			{
				GlobalVariables.GamesPlayed = 0;
				// AddCounter returns to its starting value of 7; ADS, music and sounds keep their
				// current values.
				GlobalVariables.AddCounter = 7;
				GlobalVariables.TimePlayed = 0;
				GlobalVariables.TotalTap = 0;
				GlobalVariables.TotalGameChangerUnloacked = 0;
				GlobalVariables.MaxTimeForaDuel = 0;
				GlobalVariables.P1Win = 0;
				GlobalVariables.P2Win = 0;
				GlobalVariables.BonusReverseScreen = false;
				GlobalVariables.BonusZoneToTap = false;
				GlobalVariables.BonusZoneToHold = false;
				GlobalVariables.BonusHold = false;
				GlobalVariables.BonusTapWith1Finger = false;
				GlobalVariables.BonusTapWith2Fingers = false;
				GlobalVariables.BonusTapWith3Fingers = false;
				GlobalVariables.BonusStopTaping = false;
				GlobalVariables.BonusTapOnly1TimeOnZone = false;
				GlobalVariables.BonusHoldAscendingZone = false;
				GlobalVariables.BonusHoldDescendingZone = false;
				GlobalVariables.BonusHoldGoingMiddleZone = false;
				GlobalVariables.BonusHoldGoingOutZone = false;
				GlobalVariables.BonusTapdGoingMiddleZone = false;
				GlobalVariables.BonusTapdGoingOutZone = false;
				GlobalVariables.BonusTapdAscendingZone = false;
				GlobalVariables.BonusTapdDescendingZone = false;
				GlobalVariables.variables.Save();
				reset.text = "RESET DONE";
				sure_reset = 3;
			}
			else
			{
				reset.text = "RESET ? : " + sure_reset;
				sure_reset--;
			}
		}
	}
}
