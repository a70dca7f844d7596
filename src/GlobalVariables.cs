/*
 * Keeps the game's lifetime statistics, unlock flags and settings in static fields so every scene
 * can read and change them, and stores them as JSON in a single file. The first instance of the
 * component survives scene loads and loads the file in Awake. After that it counts play time every
 * frame and shows an ad when the ad counter reaches zero. Other scripts change the statics
 * directly and then call Save through the static instance to write them out. PlayerData is the
 * serialized copy that Save fills and Load reads back.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;
using System.IO;

public class GlobalVariables : MonoBehaviour
{
	/// <summary>
	/// The surviving instance. Other scripts call Save on it, so it must already exist when they
	/// do, and Awake sets it up.
	/// </summary>
	public static GlobalVariables variables;
	public static int GamesPlayed;
	public static float TimePlayed;
	public static int TotalTap;
	public static int TotalGameChangerUnloacked;	
	public static float MaxTimeForaDuel;
	public static int P1Win;
	public static int P2Win;
	public static bool BonusReverseScreen;
	public static bool BonusZoneToTap;
	public static bool BonusZoneToHold;
	public static bool BonusHold;
	public static bool BonusTapWith1Finger;
	public static bool BonusTapWith2Fingers;
	public static bool BonusTapWith3Fingers;
	public static bool BonusStopTaping;
	public static bool BonusTapOnly1TimeOnZone;
	public static bool BonusHoldAscendingZone;
	public static bool BonusHoldDescendingZone;
	public static bool BonusHoldGoingMiddleZone;
	public static bool BonusHoldGoingOutZone;
	public static bool BonusTapdGoingMiddleZone;
	public static bool BonusTapdGoingOutZone;
	public static bool BonusTapdAscendingZone;
	public static bool BonusTapdDescendingZone;

	/// <summary>
	/// Games left until the next ad. The match-end code lowers it only while ADS is on. These
	/// starting values for this and the settings below stand until Load finds a saved file.
	/// </summary>
	public static int AddCounter = 7;
	public static bool ADS = true;
	public static bool music  = true;
	public static bool sounds = true;

	void Awake ()
	{
		if (variables == null)
		{
			// Keeps this object alive across scene changes, so Update keeps counting play time in
			// every scene.
			DontDestroyOnLoad (gameObject);
			variables = this;
		}
		else if (variables != this)
		{
			// Any later copy is removed and leaves before Load, so it does not re-read the file
			// over the statics.
			Destroy (gameObject);
			return;
		}
		Load();
	}

	void Update () { 
		// Seconds of running time in any scene, not only during duels; check_unlock compares this
		// with 500.
		TimePlayed += Time.deltaTime;
		// Checked every frame, so the ad shows on the frame after the counter reaches 0. Restoring
		// 7 and saving at once stops a second ad on the next frame or after a restart.
		if (AddCounter == 0){
			Advertisement.Show();
			AddCounter = 7;
			variables.Save();
		}	
	} 

	public void Save()
	{
		// Copies each static into a fresh object. A static that is not mapped both here and in
		// Load is not kept between runs.
		PlayerData data = new PlayerData();
		data.GamesPlayed = GamesPlayed;
		data.TimePlayed = TimePlayed;
		data.TotalTap = TotalTap;
		data.TotalGameChangerUnloacked = TotalGameChangerUnloacked;
		data.MaxTimeForaDuel = MaxTimeForaDuel;

		data.AddCounter = AddCounter ;
		data.P1Win = P1Win;
		data.P2Win = P2Win;
		data.ADS = ADS;
		data.music = music;
		data.sounds = sounds;
		data.BonusReverseScreen = BonusReverseScreen;
		data.BonusZoneToTap = BonusZoneToTap;
		data.BonusZoneToHold = BonusZoneToHold;
		data.BonusHold = BonusHold;
		data.BonusTapWith1Finger = BonusTapWith1Finger;
		data.BonusTapWith2Fingers = BonusTapWith2Fingers;
		data.BonusTapWith3Fingers = BonusTapWith3Fingers;
		data.BonusStopTaping = BonusStopTaping;
		data.BonusTapOnly1TimeOnZone = BonusTapOnly1TimeOnZone;
		data.BonusHoldAscendingZone = BonusHoldAscendingZone;
		data.BonusHoldDescendingZone = BonusHoldDescendingZone;
		data.BonusHoldGoingMiddleZone = BonusHoldGoingMiddleZone;
		data.BonusHoldGoingOutZone = BonusHoldGoingOutZone;
		data.BonusTapdGoingMiddleZone = BonusTapdGoingMiddleZone;
		data.BonusTapdGoingOutZone = BonusTapdGoingOutZone;
		data.BonusTapdAscendingZone = BonusTapdAscendingZone;
		data.BonusTapdDescendingZone = BonusTapdDescendingZone;

		// Overwrites the whole file each time, so the file holds only the latest values.
		File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
	}

	public void Load()
	{ 
		// With no file, as on a first run, the statics keep their starting values.
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
		{
			string json = File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat");
			PlayerData data;
			try
			{
				data = JsonUtility.FromJson<PlayerData>(json);
			}
			catch (ArgumentException)
			{
				// If the JSON is malformed, every static is left as it was instead of being partly
				// filled.
				return;
			}
			if (data == null)
				return;
			GamesPlayed = data.GamesPlayed;
			TimePlayed = data.TimePlayed;
			TotalTap = data.TotalTap;
			TotalGameChangerUnloacked = data.TotalGameChangerUnloacked;
			MaxTimeForaDuel = data.MaxTimeForaDuel;
			AddCounter = data.AddCounter;
			ADS = data.ADS;
			music = data.music;
			sounds = data.sounds;
			BonusReverseScreen = data.BonusReverseScreen;
			BonusZoneToTap = data.BonusZoneToTap;
			BonusZoneToHold = data.BonusZoneToHold;
			BonusHold = data.BonusHold;
			BonusTapWith1Finger = data.BonusTapWith1Finger;
			BonusTapWith2Fingers = data.BonusTapWith2Fingers;
			BonusTapWith3Fingers = data.BonusTapWith3Fingers;
			BonusStopTaping = data.BonusStopTaping;
			BonusTapOnly1TimeOnZone = data.BonusTapOnly1TimeOnZone;
			BonusHoldAscendingZone = data.BonusHoldAscendingZone;
			BonusHoldDescendingZone = data.BonusHoldDescendingZone;
			BonusHoldGoingMiddleZone = data.BonusHoldGoingMiddleZone;
			BonusHoldGoingOutZone = data.BonusHoldGoingOutZone;
			BonusTapdGoingMiddleZone = data.BonusTapdGoingMiddleZone;
			BonusTapdGoingOutZone = data.BonusTapdGoingOutZone;
			BonusTapdAscendingZone = data.BonusTapdAscendingZone;
			BonusTapdDescendingZone = data.BonusTapdDescendingZone;
			P1Win = data.P1Win;
			P2Win = data.P2Win;
		}
	}
}

/// <summary>
/// JsonUtility writes the public fields under their own names, so renaming a field stops it from
/// being read from files written before the change.
/// </summary>
[Serializable]
class PlayerData
{
	public int GamesPlayed;
	public float TimePlayed;
	public int TotalTap;
	public int TotalGameChangerUnloacked;	
	public float MaxTimeForaDuel;
	public int AddCounter = 4;
	public int P1Win;
	public int P2Win;
	public bool ADS = true;
	public bool	music = true;
	public bool sounds = true;
	public bool BonusReverseScreen;
	public bool BonusZoneToTap;
	public bool BonusZoneToHold;
	public bool BonusHold;
	public bool BonusTapWith1Finger;
	public bool BonusTapWith2Fingers;
	public bool BonusTapWith3Fingers;
	public bool BonusStopTaping;
	public bool BonusTapOnly1TimeOnZone;
	public bool BonusHoldAscendingZone;
	public bool BonusHoldDescendingZone;
	public bool BonusHoldGoingMiddleZone;
	public bool BonusHoldGoingOutZone;
	public bool BonusTapdGoingMiddleZone;
	public bool BonusTapdGoingOutZone;
	public bool BonusTapdAscendingZone;
	public bool BonusTapdDescendingZone;
}
