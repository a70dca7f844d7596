// One test for each feature of the game, each through the player as a person plays it.
using System.Linq;
using Xunit;

/// <summary>
/// Each test starts a Game, optionally from saved progress, types player commands and reads what
/// show prints; a wait of s seconds runs Math.Round(s × 60) frames and each tap, click, hold or
/// release runs one, which the timings below count on.
/// </summary>
public class FeatureTests {

	/// <summary>
	/// It begins with a newline so it can be appended to another command string; the tests expect
	/// these four clicks to win the duel for P1.
	/// </summary>
	const string P1WinsTheDuel = "\nclick BoutonP1tap\nclick BoutonP1tap\nclick BoutonP1tap\nclick BoutonP1tap";

	[Fact]
	public void SplashShowsOneSpriteAndAnEarlyTapSkipsIt () {
		using (Game game = new Game()) {
			// wait 0.1 is 6 frames; either pairing is accepted, sprite and animator state going
			// together.
			string splash = game.Type("wait 0.1").Show()["splash"];
			Assert.True(splash == "at (0, 0), sprite SplashScreenJ1, animator on" || splash == "at (0, 0), sprite SplashScreenJ2, animator off", splash);
			Assert.Equal("menu", game.Type("tap 100 100\nwait 0.5").Show().scene);
		}
		using (Game game = new Game()) {
			// Here 120 frames, the tap and 60 more, 181 in all, still show the splash; wait 0.35
			// adds 21, and by frame 202 the menu is loaded.
			Assert.Equal("splashscreenchose", game.Type("wait 2\ntap 100 100\nwait 1").Show().scene);
			Assert.Equal("menu", game.Type("wait 0.35").Show().scene);
		}
	}

	[Fact]
	public void MenuButtonsReachTheirScenesAfterTheFirstMoment () {
		foreach ((string button, string scene) in new[] { ("play", "jeux"), ("stats", "stats"), ("options", "options") })
			using (Game game = new Game()) {
				// wait 3.4 is 204 frames; a click this early still shows the menu 30 frames later,
				// and only the second click reaches the scene.
				Assert.Equal("menu", game.Type("wait 3.4\nclick " + button + "\nwait 0.5").Show().scene);
				Assert.Equal(scene, game.Type("click " + button + "\nwait 0.5").Show().scene);
			}
	}

	[Fact]
	public void QuitAsksOnceThenSavesAndEnds () {
		using (Game game = new Game()) {
			Screen screen = game.Type(Game.Menu + "\nclick quit").Show();
			Assert.Equal("at (0, 0), text \"QUIT\"", screen["quittext"]);
			// Show skips objects inactive in hierarchy, so a null line means the play text is
			// hidden.
			Assert.Null(screen["playtext"]);
			// The second click calls Application.Quit; Program's loop tests Engine.quit before
			// reading, so the show after it never runs and nothing is printed.
			Assert.Equal("", game.Type("click quit\nshow").End());
			Assert.Equal(0, game.Saved.GetProperty("GamesPlayed").GetInt32());
		}
	}

	[Fact]
	public void MenuUnlocksAMilestoneOnceAndItsPopupClosesAfterAWhile () {
		using (Game game = new Game(new { GamesPlayed = 1 })) {
			Screen screen = game.Type(Game.Menu + "\nclick unlock").Show();
			// A line for unlock means it is now active in hierarchy, along with its unloacked and
			// info children.
			Assert.NotNull(screen["unlock"]);
			Assert.Equal("at (0, 0), sprite u1", screen["unloacked"]);
			// The \\n in the expected text is Show's escape of a newline in the label.
			Assert.StartsWith("at (0, 0), text \"UNLOCKED - REVERSE :\\n", screen["info"]);
			// After 90 frames unlock is hidden again, so the second click finds nothing and prints
			// a no-on-screen line instead of running a handler.
			Assert.Null(game.Type("wait 1.5\nclick unlock").Show()["unlock"]);
			Assert.Equal(1, game.Saved.GetProperty("TotalGameChangerUnloacked").GetInt32());
			Assert.True(game.Saved.GetProperty("BonusReverseScreen").GetBoolean());
		}
	}

	[Fact]
	public void StatsShowTheSavedFiguresAndATapSavesAndLeaves () {
		using (Game game = new Game(new { GamesPlayed = 5, TimePlayed = 125f, TotalTap = 321, TotalGameChangerUnloacked = 2, MaxTimeForaDuel = 12.7f, P1Win = 3, P2Win = 2, BonusReverseScreen = true, BonusZoneToTap = true })) {
			Screen screen = game.Type(Game.Menu + "\nclick stats\nwait 0.4\ntap 1 1\nwait 0.5").Show();
			Assert.Equal("stats", screen.scene);
			// The tabs are real ones while each \\n is Show's escape; MaxTimeForaDuel 12.7 reads
			// 12 sec, and the time reads 2min 9 sec, four seconds more than the 125 saved.
			Assert.Equal("at (0, 0), text \"Max time for a duel \t: 12 sec\\nGame Changer Unloacked\t: 2 / 17\\ntotal of tap \t\t\t: 321\\nTime played \t\t\t: 2min 9 sec\\nGames played \t\t\t: 5\\nP1 wins\t\t\t\t\t: 3\\nP2 wins \t\t\t\t: 2\"", screen["GamesPlayed"]);
			// The first tap, 24 frames after entering, did not leave; this second one does.
			Assert.Equal("menu", game.Type("tap 1 1\nwait 0.5").Show().scene);
			Assert.True(game.Saved.GetProperty("TimePlayed").GetSingle() > 129.5f);
		}
	}

	[Fact]
	public void OptionsToggleShowAndSaveEachSetting () {
		using (Game game = new Game()) {
			game.Type(Game.Menu + "\nclick options\nwait 0.7");
			// Settings start on, so the first pass turns each off and the second back on; each
			// click is checked on screen and in the saved file at once.
			foreach (bool on in new[] { false, true })
				foreach ((string option, string saved, string shown) in new[] {
						("ads", "ADS", on ? "ADS : ON \\n(next in 7 games)" : "ADS : OFF \\n no $ for me :( "),
						("music", "music", on ? "MUSIC : ON" : "MUSIC : OFF"),
						("sounds", "sounds", on ? "SOUNDS : ON" : "SOUNDS : OFF") }) {
					Assert.Equal("at (0, 0), text \"" + shown + "\"", game.Type("click " + option).Show()[option]);
					Assert.Equal(on, game.Saved.GetProperty(saved).GetBoolean());
				}
			Assert.Equal("menu", game.Type("click return\nwait 0.5").Show().scene);
		}
	}

	[Fact]
	public void ResetCountsDownThenClearsProgressAndKeepsSettings () {
		using (Game game = new Game(new { GamesPlayed = 2, TotalTap = 90, P1Win = 2, P2Win = 1, MaxTimeForaDuel = 9f, TotalGameChangerUnloacked = 1, BonusReverseScreen = true, AddCounter = 3, ADS = false, music = false })) {
			// The first click starts a countdown at 3; the next two clear nothing, as the
			// unchanged GamesPlayed shows, and the fourth does the reset.
			Assert.Equal("at (0, 0), text \"RESET ? : 3\"", game.Type(Game.Menu + "\nclick options\nwait 0.7\nclick reset").Show()["reset"]);
			Assert.Equal("at (0, 0), text \"RESET ? : 1\"", game.Type("click reset\nclick reset").Show()["reset"]);
			Assert.Equal(2, game.Saved.GetProperty("GamesPlayed").GetInt32());
			Assert.Equal("at (0, 0), text \"RESET DONE\"", game.Type("click reset").Show()["reset"]);
			foreach (string cleared in new[] { "GamesPlayed", "TotalTap", "P1Win", "P2Win", "TotalGameChangerUnloacked" })
				Assert.Equal(0, game.Saved.GetProperty(cleared).GetInt32());
			Assert.Equal(0f, game.Saved.GetProperty("MaxTimeForaDuel").GetSingle());
			Assert.False(game.Saved.GetProperty("BonusReverseScreen").GetBoolean());
			// AddCounter returns to 7, while ADS and music stay off and sounds stays on.
			Assert.Equal(7, game.Saved.GetProperty("AddCounter").GetInt32());
			Assert.False(game.Saved.GetProperty("ADS").GetBoolean());
			Assert.False(game.Saved.GetProperty("music").GetBoolean());
			Assert.True(game.Saved.GetProperty("sounds").GetBoolean());
		}
	}

	[Fact]
	public void DuelReadyUpLocksAndCountsDown () {
		using (Game game = new Game()) {
			Screen screen = game.Type(Game.Menu + "\nclick play\nwait 1").Show();
			Assert.Equal("at (0, 0), sprite waitRdy", screen["isj1rdy"]);
			Assert.Equal("at (0, 0), sprite J1wait", screen["J1"]);
			Assert.Null(screen["PRESS ZONES"]);
			// After these two taps player 1 is ready and player 2 is not; x = 100 lies in the left
			// half of the 1280-wide screen.
			screen = game.Type("tap 640 300\ntap 100 300").Show();
			Assert.Equal("at (0, 0), sprite j1Rdy", screen["isj1rdy"]);
			Assert.Equal("at (0, 0), sprite waitRdy", screen["isj2rdy"]);
			Assert.Equal("at (0, 0), sprite J1rdy", screen["J1"]);
			Assert.Equal("at (0, 0), sprite waitRdy", game.Type("tap 100 300").Show()["isj1rdy"]);
			// Both marks end cleared and infos shows trois, the start of the countdown.
			screen = game.Type("tap 100 300\ntap 1000 300\ntap 100 300\ntap 1000 300").Show();
			Assert.Equal("at (0, 0), sprite none", screen["isj1rdy"]);
			Assert.Equal("at (0, 0), sprite none", screen["isj2rdy"]);
			Assert.Equal("at (0, 0), sprite trois", screen["infos"]);
			// 66 frames give deux, 60 more un, 60 more tap with the zones placed, and 36 more
			// clear infos.
			Assert.Equal("at (0, 0), sprite deux", game.Type("wait 1.1").Show()["infos"]);
			Assert.Equal("at (0, 0), sprite un", game.Type("wait 1").Show()["infos"]);
			screen = game.Type("wait 1").Show();
			Assert.Equal("at (0, 0), sprite tap", screen["infos"]);
			Assert.Equal("at (-300, -30) size (120, 350)", screen["BoutonP1tap"]);
			Assert.Equal("at (0, 0), sprite none", game.Type("wait 0.6").Show()["infos"]);
		}
	}

	[Fact]
	public void DuelTapsPushTheBarWhichDriftsBackUntilAPlayerWins () {
		using (Game game = new Game()) {
			// Two P1 clicks push the bar to x = 100 and narrow the camera from 104 to 99.
			Screen screen = game.Type(Game.Duel + "\nclick BoutonP1tap\nclick BoutonP1tap").Show();
			Assert.Equal("at (100, 0)", screen["winbar"]);
			Assert.EndsWith("sprite J1w1", screen["J1"]);
			Assert.EndsWith("sprite J2l1", screen["J2"]);
			Assert.Equal("at (0, 0), camera 99 rotation 0", screen["camera"]);
			// With no taps, 60 frames bring it back to 95.8.
			Assert.Equal("at (95.8, 0)", game.Type("wait 1").Show()["winbar"]);
			// Six P2 clicks take it far enough the other way for P2 to win: the tap zones go and
			// the camera returns to 104.
			screen = game.Type(string.Join("\n", Enumerable.Repeat("click BoutonP2tap", 6))).Show();
			Assert.Equal("at (0, 0), sprite j2win", screen["infos"]);
			Assert.EndsWith("sprite J1l3", screen["J1"]);
			Assert.EndsWith("sprite J2w3", screen["J2"]);
			Assert.Equal("at (0, 0), camera 104 rotation 0", screen["camera"]);
			Assert.Null(screen["BoutonP2tap"]);
		}
		// A win while the duel's 0.5 s start timer still runs.
		using (Game game = new Game()) {
			// wait 3.1 is 186 frames, so the four clicks land inside the duel's 0.5 s start timer.
			Screen screen = game.Type(Game.Menu + "\nclick play\nwait 1\ntap 100 300\ntap 1000 300\nwait 3.1" + P1WinsTheDuel).Show();
			Assert.Equal("at (0, 0), sprite j1win", screen["infos"]);
			Assert.Null(screen["BoutonP1tap"]);
			// The zone stays hidden 36 frames later, after that timer has run out.
			Assert.Null(game.Type("wait 0.6").Show()["BoutonP1tap"]);
		}
	}

	[Fact]
	public void DuelEndCountsTheGameKeepsTheLongestDuelAndReturns () {
		// A duel shorter than the saved 15 s leaves that record, while AddCounter drops from 5 to
		// 4.
		using (Game game = new Game(new { AddCounter = 5, MaxTimeForaDuel = 15f })) {
			Screen screen = game.Type(Game.Duel + P1WinsTheDuel).Show();
			Assert.Equal("at (0, 0), sprite j1win", screen["infos"]);
			Assert.EndsWith("sprite J1w3", screen["J1"]);
			Assert.EndsWith("sprite J2l3", screen["J2"]);
			Assert.Equal("menu", game.Type("tap 600 300\nwait 0.5\ntap 600 300\nwait 1").Show().scene);
			Assert.Equal(1, game.Saved.GetProperty("GamesPlayed").GetInt32());
			Assert.Equal(1, game.Saved.GetProperty("P1Win").GetInt32());
			Assert.Equal(4, game.Saved.GetProperty("AddCounter").GetInt32());
			Assert.Equal(15f, game.Saved.GetProperty("MaxTimeForaDuel").GetSingle());
		}
		// With ADS off AddCounter stays 5, and a duel of about a second replaces the saved 0.5 s
		// record.
		using (Game game = new Game(new { AddCounter = 5, ADS = false, MaxTimeForaDuel = 0.5f })) {
			Assert.Equal("menu", game.Type(Game.Duel + P1WinsTheDuel + "\nwait 3\ntap 600 300\nwait 1").Show().scene);
			Assert.Equal(5, game.Saved.GetProperty("AddCounter").GetInt32());
			Assert.InRange(game.Saved.GetProperty("MaxTimeForaDuel").GetSingle(), 0.9f, 1f);
		}
	}

	/// <summary>Clicks the game changer icon until the named bonus is drawn.</summary>
	static Screen Draw (Game game, string icon) {
		// Up to 60 clicks, one frame each; the line ends with the drawn icon's sprite name, and 60
		// misses fail the test.
		for (int i = 0; i < 60; i++) {
			Screen screen = game.Type("click game changer").Show();
			if (screen["game changer"].EndsWith("sprite " + icon))
				return screen;
		}
		throw new Xunit.Sdk.XunitException(icon + " was never drawn");
	}

	[Fact]
	public void GameChangersLayOutTheDrawnBonus () {
		using (Game game = new Game()) {
			game.Type(Game.Duel);
			// With no bonus saved, ten clicks never give the game changer a sprite and leave only
			// the two tap zones shown.
			for (int i = 0; i < 10; i++) {
				Screen screen = game.Type("click game changer").Show();
				Assert.Equal("at (0, 0)", screen["game changer"]);
				Assert.Equal(new[] { "BoutonP1tap: at (-300, -30) size (120, 350)", "BoutonP2tap: at (300, -30) size (120, 350)" }, screen.lines.Where(l => l.StartsWith("Bouton")));
			}
		}
		using (Game game = new Game(new { BonusHold = true })) {
			Screen screen = Draw(game.Type(Game.Duel), "01-hold");
			Assert.Equal(new[] { "BoutonP1hold: at (-300, -30) size (120, 350)", "BoutonP2hold: at (300, -30) size (120, 350)" }, screen.lines.Where(l => l.StartsWith("Bouton")));
			// hold keeps its object in Program's held list, so every later frame counts its touch
			// until release; after 7 frames the bar stands at 87.5, and P2's hold leaves it there.
			Assert.Equal("at (87.5, 0)", game.Type("hold BoutonP1hold\nwait 0.1").Show()["winbar"]);
			Assert.Equal("at (87.5, 0)", game.Type("hold BoutonP2hold\nwait 0.1").Show()["winbar"]);
			Assert.Equal("at (0, 0)", game.Type("release BoutonP1hold\nwait 0.1").Show()["winbar"]);
		}
		using (Game game = new Game(new { BonusStopTaping = true })) {
			Draw(game.Type(Game.Duel), "00-no-tap");
			// A click on player 1's no-tap zone moves the bar to −50, the opposite way from player
			// 1's taps.
			Assert.Equal("at (-50, 0)", game.Type("click BoutonP1NoTap").Show()["winbar"]);
		}
		using (Game game = new Game(new { BonusTapOnly1TimeOnZone = true })) {
			Draw(game.Type(Game.Duel), "09-one-time");
			Assert.Equal("at (0, 0), sprite j1win", game.Type("click BoutonP1oneTime").Show()["infos"]);
		}
		using (Game game = new Game(new { BonusReverseScreen = true })) {
			Screen screen = Draw(game.Type(Game.Duel), "04-reverse");
			// The reverse bonus turns the camera 180 degrees and swaps the tap zones' sides, now
			// at ±250.
			Assert.Equal("at (0, 0), camera 104 rotation 180", screen["camera"]);
			Assert.StartsWith("at (250, -30)", screen["BoutonP1tap"]);
			Assert.StartsWith("at (-250, -30)", screen["BoutonP2tap"]);
		}
	}

	[Fact]
	public void SavedProgressIsReadBackAndABrokenFileIgnored () {
		string saved;
		using (Game game = new Game()) {
			game.Type(Game.Menu + "\nclick options\nwait 0.7\nclick music").End();
			saved = game.SavedText;
		}
		// The broken text, cut off before its closing brace, is ignored whole, so neither its
		// music nor its AddCounter shows; the valid file holding only music keeps music off and
		// shows 4 games.
		foreach ((string file, string ads, string music) in new[] {
				(saved, "ADS : ON \\n(next in 7 games)", "MUSIC : OFF"),
				("{\"music\": false, \"AddCounter\": 2", "ADS : ON \\n(next in 7 games)", "MUSIC : ON"),
				("{\"music\": false}", "ADS : ON \\n(next in 4 games)", "MUSIC : OFF") })
			using (Game game = new Game(file)) {
				Screen screen = game.Type(Game.Menu + "\nclick options\nwait 0.7").Show();
				Assert.Equal("at (0, 0), text \"" + ads + "\"", screen["ads"]);
				Assert.Equal("at (0, 0), text \"" + music + "\"", screen["music"]);
			}
	}

	[Fact]
	public void AdvertisementShowsWhenTheCounterRunsOut () {
		using (Game game = new Game(new { AddCounter = 1 })) {
			// With AddCounter at 1, one duel and the return print the advertisement line exactly
			// once and reset the counter to 7.
			Screen screen = game.Type(Game.Duel + P1WinsTheDuel + "\nwait 0.5\ntap 600 300\nwait 1").Show();
			Assert.Equal("menu", screen.scene);
			Assert.Single(screen.lines, "advertisement shown");
			Assert.Equal(7, game.Saved.GetProperty("AddCounter").GetInt32());
		}
	}

	[Fact]
	public void SceneStartSwitchesTheMusicOnAndFadesIn () {
		using (Game game = new Game()) {
			Screen screen = game.Type("wait 3.35").Show();
			Assert.Equal("menu", screen.scene);
			Assert.Equal("at (0, 0), audio off", screen["music"]);
			// 0.0167 s rounds to one frame, which switches the music on and draws the first fade
			// at alpha 0.987.
			screen = game.Type("wait 0.0167").Show();
			Assert.Equal("at (0, 0), audio on", screen["music"]);
			Assert.Equal("at (0, 0), alpha 0.987", screen["fade"]);
			// After 72 more frames the alpha is 0.027; two frames later it shows as 0 and stays
			// there.
			Assert.Equal("at (0, 0), alpha 0.027", game.Type("wait 1.2").Show()["fade"]);
			Assert.Equal("at (0, 0), alpha 0", game.Type("wait 0.0333").Show()["fade"]);
			Assert.Equal("at (0, 0), alpha 0", game.Type("wait 0.5").Show()["fade"]);
		}
	}
}
