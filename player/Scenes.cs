// The player's part of the engine's scene files: each set-up creates a scene's objects, gives the
// scripts' public fields their values and wires the buttons to the scripts' handlers. The art is
// missing: every sprite is blank and named after the field it fills.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each set-up runs inside Engine.Load while its building flag is set, so the SetActive calls in
/// Make send no Awake; Awake reaches the components only after the set-up returns, once every field
/// wired below is filled.
/// </summary>
static class Scenes {

	/// <summary>
	/// Engine.Load indexes this dictionary with no fallback, so loading a name not registered here
	/// throws KeyNotFoundException.
	/// </summary>
	public static void Register () {
		Engine.scenes["splashscreenchose"] = Splash;
		Engine.scenes["menu"] = Menu;
		Engine.scenes["stats"] = Stats;
		Engine.scenes["options"] = Options;
		Engine.scenes["jeux"] = Duel;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.objects; the parent is set
	/// before SetActive, and an inactive parent hides its children too, since activeInHierarchy
	/// walks up the parents.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>Adds the script and fills each of its Sprite fields with blank art named after the field.</summary>
	static T Script<T> (GameObject o) where T : MonoBehaviour, new() {
		// GetFields with no flags yields only public fields, and the type test is exact, so a
		// private Sprite field or a Sprite array stays null.
		T script = o.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(Sprite))
				field.SetValue(script, new Sprite { name = field.Name });
		return script;
	}

	/// <summary>An object that draws a sprite, with its script.</summary>
	static T Drawn<T> (string name) where T : MonoBehaviour, new() {
		// The renderer starts with a null sprite, and Show prints no sprite for it until something
		// assigns one.
		GameObject o = Make(name);
		o.AddComponent<SpriteRenderer>();
		return Script<T>(o);
	}

	/// <summary>
	/// A new Button has null handlers; += on a null Action makes the delegate, and Program's click,
	/// hold and release invoke the matching field, doing nothing while it is null.
	/// </summary>
	static Button Buttons (GameObject o) {
		return o.AddComponent<Button>();
	}

	static Text Label (string name, string text, GameObject parent = null) {
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>What every scene holds: the scene changer, the black screen it animates, and the fade.</summary>
	static void Common () {
		Make("SceneChanger").AddComponent<PublicChangeScene>();
		Make("blackscreen").AddComponent<Animator>();
		// Show reports the fade's alpha only after a draw in this scene, because Engine.Load
		// clears GUI.drawnAlpha.
		Make("fade").AddComponent<fadeToBlack>().fadeOutTexture = new Texture2D { name = "fadeOutTexture" };
	}

	static void Music () {
		GameObject music = Make("music");
		AudioSource mp3 = music.AddComponent<AudioSource>();
		// The feature tests expect the music line to read off when the scene loads and on one
		// frame later.
		mp3.enabled = false;
		music.AddComponent<AudioPlayer>().mp3 = mp3;
	}

	static void Splash () {
		Common();
		Make("GlobalVariables").AddComponent<GlobalVariables>();
		// Drawn returns the script, so the Animator goes onto the splash object itself and starts
		// disabled.
		Drawn<slpachscreen>("splash").gameObject.AddComponent<Animator>().enabled = false;
		GameObject camera = Make("camera");
		camera.AddComponent<getSplashCamera>().cam = camera.AddComponent<Camera>();
	}

	static void Menu () {
		Common();
		menuSelection menu = Drawn<menuSelection>("menu selection");
		menu.playtext = Label("playtext", "PLAY").gameObject;
		menu.statstext = Label("statstext", "STATS").gameObject;
		menu.quittext = Label("quittext", "QUIT").gameObject;
		Buttons(Make("play")).onClick += menu.buttonPlay;
		Buttons(Make("stats")).onClick += menu.buttonStats;
		Buttons(Make("options")).onClick += menu.buttonOptions;
		Buttons(Make("quit")).onClick += menu.buttonQuit;
		check_unlock check = Make("check_unlock").AddComponent<check_unlock>();
		// unlock starts inactive and unloacked and info are its children, so all three stay out of
		// Show and GameObject.Find until unlock is activated.
		check.unlock = Make("unlock", null, false);
		Buttons(check.unlock).onClick += check.unlock_enable;
		GameObject unloacked = Make("unloacked", check.unlock);
		unloacked_sprite popup = Script<unloacked_sprite>(unloacked);
		popup.unloack = unloacked.AddComponent<SpriteRenderer>();
		popup.info = Label("info", "", check.unlock);
		Music();
	}

	static void Stats () {
		Common();
		// The Text and the GamesPlayed script share one object, so the figures appear on the
		// GamesPlayed line of Show.
		GameObject figures = Make("GamesPlayed");
		figures.AddComponent<Text>();
		figures.AddComponent<GamesPlayed>();
		// No Button here: the tests leave this scene with a tap, which reaches scripts only
		// through Input.
		Make("StatsToMenu").AddComponent<StatsToMenu>();
	}

	static void Options () {
		Common();
		options_changes options = Make("options").AddComponent<options_changes>();
		Text Option (string name, string text, Action click) {
			Text option = Label(name, text);
			Buttons(option.gameObject).onClick += click;
			return option;
		}
		// The assignment's value is the Text, so both fields refer to one label.
		options.adstext = (options.ADS = Option("ads", "", options.ads_clic)).gameObject;
		options.musictext = (options.music = Option("music", "", options.music_clic)).gameObject;
		options.soundstext = (options.sounds = Option("sounds", "", options.sounds_clic)).gameObject;
		options.resettext = (options.reset = Option("reset", "RESET", options.reset_clic)).gameObject;
		Buttons(Make("return")).onClick += options.return_clic;
	}

	static void Duel () {
		Common();
		GameObject winbar = Make("winbar");
		move bar = winbar.AddComponent<move>();
		bar.PRESSZONES = Make("PRESS ZONES");
		GameObject Zone (string name, bool active) {
			GameObject zone = Make(name, bar.PRESSZONES, active);
			// The RectTransform replaces the Transform Make set up and copies its parent, so the
			// zone stays under PRESS ZONES and Show prints its anchored position and size.
			zone.AddComponent<RectTransform>();
			return zone;
		}
		GameObject p1tap = Zone("BoutonP1tap", true), p2tap = Zone("BoutonP2tap", true);
		// Only the two tap zones start active.
		GameObject p1hold = Zone("BoutonP1hold", false), p2hold = Zone("BoutonP2hold", false);
		GameObject p1oneTime = Zone("BoutonP1oneTime", false), p2oneTime = Zone("BoutonP2oneTime", false);
		GameObject p1noTap = Zone("BoutonP1NoTap", false), p2noTap = Zone("BoutonP2NoTap", false);
		Buttons(p1tap).onClick += bar.P1press;
		Buttons(p2tap).onClick += bar.P2press;
		// Hold zones answer to pointer down and up, which Program's hold and release invoke; the
		// variable is reused for player 2.
		Button hold = Buttons(p1hold);
		hold.onPointerDown += bar.onPointerDownP1Button;
		hold.onPointerUp += bar.onPointerUpP1Button;
		hold = Buttons(p2hold);
		hold.onPointerDown += bar.onPointerDownP2Button;
		hold.onPointerUp += bar.onPointerUpP2Button;
		Buttons(p1oneTime).onClick += bar.P1press_1time;
		Buttons(p2oneTime).onClick += bar.P2press_1time;
		Buttons(p1noTap).onClick += bar.P1NoPress;
		Buttons(p2noTap).onClick += bar.P2NoPress;
		// Nothing else places the no-tap zones.
		foreach (GameObject noTap in new[] { p1noTap, p2noTap }) {
			RectTransform rect = (RectTransform)noTap.transform;
			// With the 1280×720 screen, ScreenPoint puts player 1's zone at (640 − 300, 360 − 30)
			// = (340, 330).
			rect.anchoredPosition = new Vector2(noTap == p1noTap ? -300 : 300, -30);
			rect.sizeDelta = new Vector2(120, 350);
		}
		Drawn<changeSprite>("J1").movestats = bar;
		Drawn<changeSpriteJ2>("J2").movestats = bar;
		GameObject camera = Make("camera");
		getcamera zoom = camera.AddComponent<getcamera>();
		zoom.cam = camera.AddComponent<Camera>();
		// The tests read 104 at rest and after a win, and 99 after two P1 taps.
		zoom.cam.orthographicSize = 104;
		zoom.movestats = bar;
		Drawn<infos>("infos").movestats = bar;
		Drawn<isj1rdy>("isj1rdy").movestats = bar;
		Drawn<isj2rdy>("isj2rdy").movestats = bar;
		GameChangerManager changer = Drawn<GameChangerManager>("game changer");
		changer.BoutonP1tap = p1tap;
		changer.BoutonP2tap = p2tap;
		changer.BoutonP1hold = p1hold;
		changer.BoutonP2hold = p2hold;
		changer.BoutonP1oneTime = p1oneTime;
		changer.BoutonP2oneTime = p2oneTime;
		changer.BoutonP1NoTap = p1noTap;
		changer.BoutonP2NoTap = p2noTap;
		changer.winbar = winbar;
		changer.Camera = camera;
		changer.timer = Label("timer", "");
		// The game changer object is itself a button, so the click game changer command calls its
		// selection handler.
		Buttons(changer.gameObject).onClick += changer.random_game_changer_selection_os;
		Music();
	}
}
