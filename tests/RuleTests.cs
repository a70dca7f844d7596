// Tests of the rules that the features rest on, each through the player.
using System.Collections.Generic;
using Xunit;

public class RuleTests {

	/// <summary>
	/// The options click follows the stats click with no wait, so the scene must still read stats
	/// once the half second has passed.
	/// </summary>
	[Fact]
	public void OnlyTheFirstSceneChangeDuringAFadeCounts () {
		using (Game game = new Game())
			Assert.Equal("stats", game.Type(Game.Menu + "\nclick stats\nclick options\nwait 0.5").Show().scene);
	}

	[Fact]
	public void MilestonesPassedInOneFrameUnlockEachAndShowTheLast () {
		// Both win counters start at 10, so several milestones are passed in the first frame.
		using (Game game = new Game(new { P1Win = 10, P2Win = 10 })) {
			Screen screen = game.Type(Game.Menu).Show();
			// The icon expected here is the one for the last milestone passed.
			Assert.Equal("at (0, 0), sprite u7", screen["unloacked"]);
			Assert.Equal(3, game.Saved.GetProperty("TotalGameChangerUnloacked").GetInt32());
			foreach (string bonus in new[] { "BonusTapWith1Finger", "BonusTapWith2Fingers", "BonusTapWith3Fingers" })
				Assert.True(game.Saved.GetProperty(bonus).GetBoolean());
		}
	}

	/// <summary>Each moving bonus moves its player 1 zone one unit a frame, player 2's mirrored in x.</summary>
	[Fact]
	public void MovingBonusesMoveTheirZonesEveryFrame () {
		// Each icon maps to the zone it moves and that zone's step per frame for player 1.
		Dictionary<string, (string zone, int x, int y)> moves = new Dictionary<string, (string, int, int)> {
			{ "15-hold-ascending", ("hold", 0, 1) }, { "14-hold-descending", ("hold", 0, -1) },
			{ "02-hold-middle", ("hold", 1, 0) }, { "03-hold-out", ("hold", -1, 0) },
			{ "11-tap-middle", ("tap", 1, 0) }, { "12-tap-out", ("tap", -1, 0) },
			{ "13-tap-ascending", ("tap", 0, 1) }, { "10-tap-descending", ("tap", 0, -1) } };
		Dictionary<string, bool> unlocked = new Dictionary<string, bool>();
		foreach (string bonus in new[] { "BonusHoldAscendingZone", "BonusHoldDescendingZone", "BonusHoldGoingMiddleZone", "BonusHoldGoingOutZone", "BonusTapdGoingMiddleZone", "BonusTapdGoingOutZone", "BonusTapdAscendingZone", "BonusTapdDescendingZone" })
			unlocked[bonus] = true;
		using (Game game = new Game(unlocked)) {
			game.Type(Game.Duel);
			// Each click shows another game changer; icons without a moving bonus are skipped, and
			// 400 tries bound the loop.
			for (int i = 0; i < 400 && moves.Count > 0; i++) {
				Screen before = game.Type("click game changer").Show();
				string icon = before["game changer"].Substring(before["game changer"].LastIndexOf(' ') + 1);
				if (!moves.TryGetValue(icon, out var move))
					continue;
				Screen after = game.Type("wait 0.1").Show();
				foreach ((string player, int mirror) in new[] { ("P1", 1), ("P2", -1) }) {
					string zone = "Bouton" + player + move.zone;
					// A 0.1 wait is expected to move a zone six steps; x flips sign for player 2,
					// y does not.
					Assert.Equal((before.At(zone).x + 6 * move.x * mirror, before.At(zone).y + 6 * move.y), after.At(zone));
				}
				// Removing the icon checks each one only once and ends the loop when all eight are
				// done.
				moves.Remove(icon);
			}
			Assert.Empty(moves);
		}
	}
}
