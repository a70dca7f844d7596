/*
 * Watches the shared statistics every frame and grants each of seventeen unlocks the first time
 * its threshold is met. A grant sets that unlock's flag, raises the unlock count, saves at once
 * and shows a popup. The popup's picture and text come from unloacked_sprite, chosen by index. The
 * flags make each grant happen only once, and because they are saved, a threshold already reached
 * does not fire again after a restart. Reset in the options clears the flags, so the grants can
 * fire again.
 */
using UnityEngine;

public class check_unlock : MonoBehaviour {

	/// <summary>
	/// Popup object that is shown on each unlock; unlock_enable hides it.
	/// </summary>
	public GameObject unlock;

	void Start () {
		
	}

	void Update () {
		// The checks run in order within one frame, so several can fire together. If GamesPlayed
		// goes from 0 to 6 between checks, indexes 1, 2 and 3 fire in one pass and the popup ends
		// up showing 3, because each call overwrites the sprite and text of the one before.
		if (GlobalVariables.GamesPlayed >= 1 && GlobalVariables.BonusReverseScreen == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusReverseScreen = true;
			GlobalVariables.variables.Save();
			unlock_anim(1);
		}
		if (GlobalVariables.GamesPlayed >= 3 && GlobalVariables.BonusZoneToTap == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusZoneToTap = true;
			GlobalVariables.variables.Save();
			unlock_anim(2);
		}
		if (GlobalVariables.GamesPlayed >= 6 && GlobalVariables.BonusZoneToHold == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusZoneToHold = true;
			GlobalVariables.variables.Save();
			unlock_anim(3);
		}
		if (GlobalVariables.GamesPlayed >= 12 && GlobalVariables.BonusHold == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusHold = true;
			GlobalVariables.variables.Save();
			unlock_anim(4);
		}
		// These use the per-side win counts kept in move. The check for index 7 needs both sides
		// at 10 and does not depend on indexes 5 and 6 having fired.
		if (GlobalVariables.P1Win >= 10 && GlobalVariables.BonusTapWith1Finger == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapWith1Finger = true;
			GlobalVariables.variables.Save();
			unlock_anim(5);
		}
		if (GlobalVariables.P2Win >= 10 && GlobalVariables.BonusTapWith2Fingers == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapWith2Fingers = true;
			GlobalVariables.variables.Save();
			unlock_anim(6);
		}
		if (GlobalVariables.P1Win >= 10 && GlobalVariables.P2Win >= 10 && GlobalVariables.BonusTapWith3Fingers == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapWith3Fingers = true;
			GlobalVariables.variables.Save();
			unlock_anim(7);
		}
		if (GlobalVariables.P1Win >= 20 && GlobalVariables.BonusStopTaping == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusStopTaping = true;
			GlobalVariables.variables.Save();
			unlock_anim(8);
		}
		if (GlobalVariables.P2Win >= 20 && GlobalVariables.BonusTapOnly1TimeOnZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapOnly1TimeOnZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(9);
		}
		// MaxTimeForaDuel is in seconds: the longest duel as measured by move.
		if (GlobalVariables.MaxTimeForaDuel >= 20 && GlobalVariables.BonusHoldAscendingZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusHoldAscendingZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(10);
		}
		if (GlobalVariables.MaxTimeForaDuel >= 40 && GlobalVariables.BonusHoldDescendingZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusHoldDescendingZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(11);
		}
		// TotalTap also grows once per frame while a hold button is held, so these thresholds can
		// be reached by holding as well as tapping.
		if (GlobalVariables.TotalTap >= 500 && GlobalVariables.BonusHoldGoingMiddleZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusHoldGoingMiddleZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(12);
		}
		if (GlobalVariables.TotalTap >= 1500 && GlobalVariables.BonusHoldGoingOutZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusHoldGoingOutZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(13);
		}
		if (GlobalVariables.TotalTap >= 4500 && GlobalVariables.BonusTapdGoingMiddleZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapdGoingMiddleZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(14);
		}
		// TimePlayed counts seconds of running time in any scene and is kept by GlobalVariables.
		if (GlobalVariables.TimePlayed >= 500 && GlobalVariables.BonusTapdGoingOutZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapdGoingOutZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(15);
		}
		if (GlobalVariables.GamesPlayed >= 24 && GlobalVariables.BonusTapdAscendingZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapdAscendingZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(16);
		}
		if (GlobalVariables.GamesPlayed >= 48 && GlobalVariables.BonusTapdDescendingZone == false)
		{
			GlobalVariables.TotalGameChangerUnloacked++;
			GlobalVariables.BonusTapdDescendingZone = true;
			GlobalVariables.variables.Save();
			unlock_anim(17);
		}
	}

	/// <summary>
	/// Ignores the call until the object named "menu selection" has run for 1.6 seconds, so the
	/// popup cannot be dismissed the moment the menu opens. That object must be present in the
	/// scene.
	/// </summary>
	public void unlock_enable()
	{
		if (GameObject.Find("menu selection").GetComponent<menuSelection>().timepassed >= 1.6f)
			unlock.SetActive(false);
	}

	/// <summary>
	/// The index must match a case in unloacked_sprite.setSprite. Activating the popup first lets
	/// GameObject.Find reach "unloacked" if that object sits inside the popup, since Find returns
	/// only active objects.
	/// </summary>
	public void unlock_anim(int GameChanger)
	{
		unlock.SetActive(true); 
		GameObject.Find("unloacked").GetComponent<unloacked_sprite>().setSprite(GameChanger);
	}
}
