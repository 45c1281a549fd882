/*
 * Scenes 1 and 2 are run through the start's typed commands, and each test then checks the results
 * in PlayerPrefs, the loop's objects and components, and the lines that "look" prints for the
 * frame's drawing. Each test first calls Program.Start for its scene, which runs one frame. After
 * that, every "wait" rounds its seconds to whole frames of 0.02 s, so clock readings fall a frame
 * or two after the waits add up. A "hit" runs no frame of its own, so a short wait follows each
 * one to let the scripts react.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Scenes 1 and 2. GUI points: pause 750 30; pause screen: Resume 400 230, Restart 400 320, Main menu 400 400;
// game over: Restart 400 260, Main menu 400 370; mission complete: scene 1 Next 500 380, Main menu 300 380,
// scene 2 Main menu 400 380.
public class LevelTests : Game
{
	// Hits every duck that flies now, and waits until they have fallen and scored.
	static void ShootWave ()
	{
		// ToList takes the ducks first, because each hit makes a Bullet object that is added to
		// PlayerLoop.objects while the list is being walked.
		foreach (var duck in PlayerLoop.objects.Where (o => o.activeInHierarchy && o.name.StartsWith ("Duck ")).ToList ()) Play ("hit " + duck.name);
		// 5.1 s is 255 frames, enough for the fall and the score, which
		// ShotDuckFallsThenScoresFive shows comes after about 5.1 s.
		Play ("wait 5.1");
	}

	// Runs frames until the flier has gone round its three points and back to the first: it arrives
	// within 3 on x and z, then heads for the next, having turned toward the point it flew to.
	static void FliesRound (GameObject flier, Func<int> heading, params string[] points)
	{
		for (var leg = 0; leg < 4; leg++)
		{
			var point = Find (points[leg % 3]).transform.position;
			var way = (point - flier.transform.position).normalized;
			// Measured before the leg, so the check after it shows the flier turned toward the
			// point it flew to.
			var facing = Vector3.Dot (flier.transform.rotation * Vector3.forward, way);
			// heading gives the index of the point being flown to; the cap of 500 frames allows 10
			// s per leg.
			for (var n = 0; heading () == leg % 3; n++)
			{
				Assert.True (n < 500);
				Play ("wait 0.02");
			}
			var at = flier.transform.position;
			Assert.True (Math.Abs (at.x - point.x) <= 3 && Math.Abs (at.z - point.z) <= 3);
			// After the third point, with leg 2, (2 + 1) % 3 is 0, so the flier heads for the
			// first point again.
			Assert.Equal ((leg + 1) % 3, heading ());
			Assert.True (Vector3.Dot (flier.transform.rotation * Vector3.forward, way) > facing);
		}
	}

	[Fact]
	public void HudShowsClockCashAndHintForThreeSeconds ()
	{
		PlayerPrefs.SetInt ("WavePoints", 4);
		PlayerPrefs.SetInt ("CurrentScore", 30);
		Program.Start (1);
		// The values saved before the start show that starting the scene resets WavePoints to 1
		// and CurrentScore to 0.
		Assert.Equal (1, Pref ("WavePoints"));
		Assert.Equal (0, Pref ("CurrentScore"));
		var screen = Play ("wait 0.02", "look");
		Assert.Contains ("label 00:50 ", screen);
		Assert.Contains ("label $ 0 ", screen);
		Assert.Contains ("texture texhint ", screen);
		Assert.Contains ("texture texFire ", screen);
		// This is about 3.1 s after the start: one start frame, one frame, then 154 frames.
		screen = Play ("wait 3.08", "look");
		Assert.Contains ("label 00:47 ", screen);
		Assert.DoesNotContain ("texhint", screen);
	}

	[Fact]
	public void JungleClockRunsOnAt15PointsInWave1 ()
	{
		Program.Start (2);
		// Three ducks give 15, which equals scene 2's first threshold without passing it, so wave
		// 1 goes on and its clock keeps running.
		Play ("hit Duck 1", "hit Duck 2", "hit Duck 3", "wait 5.1");
		Assert.Equal (15, Pref ("CurrentScore"));
		Assert.Equal (1, Pref ("WavePoints"));
		Assert.Contains ("label 00:45 ", Play ("look"));
		Assert.Contains ("label 00:43 ", Play ("wait 2", "look"));
	}

	[Fact]
	public void ShootingWave1BringsWave2 ()
	{
		Program.Start (1);
		var duck = Find ("Duck 4");
		// In scene 1, Scenes.Build gives wave 1 scores 0, 5 and 10, which is 3 ducks, so Duck 4 is
		// the first duck under wavePoint2 and is inactive until wave 2.
		Assert.False (duck.activeInHierarchy);
		ShootWave ();
		Assert.True (duck.activeInHierarchy);
		var screen = Play ("look");
		Assert.Contains ("texture newavetexture ", screen);
		Assert.Contains ("label 01:00 ", screen);
		var at = duck.transform.position;
		Assert.DoesNotContain ("newavetexture", Play ("wait 3", "look"));
		// The new wave's duck has moved within those 3 s.
		Assert.NotEqual (at, duck.transform.position);
	}

	// Each HUD's thresholds, the time each wave then has, and mission complete after the last.
	[Theory]
	[InlineData (1, new[] { 10, 35, 70, 120, 180, 255 }, new[] { "01:00", "01:10", "01:10", "01:20", "01:40" })]
	[InlineData (2, new[] { 15, 50, 100, 165, 245, 340 }, new[] { "01:05", "01:20", "01:20", "01:30", "01:50" })]
	public void EachThresholdBringsTheNextWaveWithItsTime (int level, int[] thresholds, string[] times)
	{
		Program.Start (level);
		for (var wave = 1; wave <= 6; wave++)
		{
			// A score equal to the threshold keeps the wave, and one point above it moves to the
			// next. Each check waits two frames.
			PlayerPrefs.SetInt ("CurrentScore", thresholds[wave - 1]);
			Play ("wait 0.04");
			Assert.Equal (wave, Pref ("WavePoints"));
			PlayerPrefs.SetInt ("CurrentScore", thresholds[wave - 1] + 1);
			var screen = Play ("wait 0.04", "look");
			Assert.Equal (wave + 1, Pref ("WavePoints"));
			if (wave == 6) Assert.Contains ("texture missioncompleteBG ", screen);
			else
			{
				Assert.Contains ("label " + times[wave - 1] + " ", screen);
				// After 1.1 s the wave's starting time is no longer shown, so its clock is already
				// counting down.
				Assert.DoesNotContain ("label " + times[wave - 1] + " ", Play ("wait 1.1", "look"));
				Assert.True (Find ("wavePoint" + (wave + 1)).activeInHierarchy);
				Assert.False (Find ("wavePoint" + wave).activeInHierarchy);
			}
		}
	}

	[Fact]
	public void PauseHoldsTheClockAndResumeGoesOn ()
	{
		Program.Start (1);
		Play ("wait 1");
		// The pause button is clicked 1.02 s in, so the clock shows 00:49, and it still shows that
		// after 5 s paused.
		var screen = Play ("click 750 30", "look");
		Assert.Contains ("texture pauseDB ", screen);
		Assert.Contains ("label 00:49 ", screen);
		Assert.Contains ("label 00:49 ", Play ("wait 5", "look"));
		Assert.Contains ("label 00:48 ", Play ("click 400 230", "wait 1", "look"));
		// Escape also pauses, and that shows the interstitial ad once.
		Play ("key Escape", "wait 0.02");
		Assert.True (GameGUI.isPause);
		Assert.Equal (1, Said ("AdsManager.ShowAdmobInterstitial"));
		// Restart at 400 320 sets the clock back to 00:50 and ends the pause.
		Assert.Contains ("label 00:50 ", Play ("click 400 320", "wait 0.04", "look"));
		Assert.False (GameGUI.isPause);
		Play ("key Escape", "click 400 400", "wait 0.02");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ClockAtZeroEndsTheGame ()
	{
		Program.Start (1);
		// The clock has not yet run out 49.9 s after the start frame; 0.2 s later the game is
		// over.
		Play ("wait 49.9");
		Assert.False (GameGUI.isGameOver);
		var screen = Play ("wait 0.2", "look");
		Assert.True (GameGUI.isGameOver);
		Assert.Contains ("texture GameOverDB ", screen);
		Assert.Contains ("label 00:00 ", screen);
		Play ("wait 1");
		Assert.Equal (1, Said ("AdsManager.ShowAdmobInterstitial"));
		Assert.Contains ("label 00:50 ", Play ("click 400 260", "wait 0.04", "look"));
		Assert.False (GameGUI.isGameOver);
		// The restarted clock is run out again so the game-over screen, with its Main menu button
		// at 400 370, shows.
		Play ("wait 50.1", "click 400 370", "wait 0.02");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Theory]
	[InlineData (1, "click 500 380", 2)]
	[InlineData (1, "click 300 380", 0)]
	[InlineData (2, "click 400 380", 0)]
	public void MissionCompleteLeadsOn (int level, string button, int next)
	{
		Program.Start (level);
		for (var wave = 1; wave <= 6; wave++) ShootWave ();
		// Six waves shot lift WavePoints past the last threshold to 7.
		Assert.Equal (7, Pref ("WavePoints"));
		Assert.Contains ("texture missioncompleteBG ", Play ("look"));
		Play (button, "wait 0.02");
		Assert.Equal (next, Application.loadedLevel);
	}

	[Fact]
	public void BestScoreRisesWithTheCurrentScoreAndTheMenuShowsIt ()
	{
		Program.Start (1);
		ShootWave ();
		// Shooting wave 1's three ducks puts 15 into both TotalScore and TotalCash.
		Assert.Equal (15, Pref ("TotalScore"));
		Assert.Equal (15, Pref ("TotalCash"));
		// From the menu, the click at 600 150 leads to a screen that shows the saved cash.
		Assert.Contains ("label $ 15 ", Play ("key Escape", "click 400 400", "wait 0.02", "click 600 150", "wait 0.02", "look"));
	}

	[Fact]
	public void DuckFliesRoundItsThreePoints ()
	{
		Program.Start (1);
		var duck = Find ("Duck 1");
		var flight = duck.GetComponent<flyingscript> ();
		FliesRound (duck, () => flight.pA ? 0 : flight.pB ? 1 : 2, "flyingpointA", "flyingpointB", "flyingpointC");
	}

	[Fact]
	public void ShotDuckFallsThenScoresFive ()
	{
		Program.Start (1);
		var duck = Find ("Duck 1");
		// Half a second in, one frame after the hit, gravity is on, flying is off and only
		// inAirDeath has played.
		Play ("wait 0.5", "hit Duck 1", "wait 0.02");
		var at = duck.transform.position;
		Assert.True (duck.GetComponent<Rigidbody> ().useGravity);
		Assert.False (duck.GetComponent<flyingscript> ().enabled);
		var played = duck.GetComponent<Animation> ().played;
		Assert.Equal (new[] { "inAirDeath" }, played);
		Play ("wait 2.05");
		Assert.Equal ("groundedDeath", played.Last ());
		// Rigidbody here holds only the useGravity flag and nothing moves the duck, so it stays
		// where it was hit.
		Assert.Equal (at, duck.transform.position);
		Assert.Equal (0, Pref ("CurrentScore"));
		Play ("wait 3.05");
		Assert.Equal (5, Pref ("CurrentScore"));
		// After scoring, the duck's object is gone from the loop entirely, not just inactive.
		Assert.Contains ("no object Duck 1", Play ("where Duck 1"));
	}

	[Fact]
	public void WaterDuckFliesRoundAndHittingItEndsTheGame ()
	{
		Program.Start (1);
		var water = Find ("Water Duck");
		var flight = water.GetComponent<waterscript> ();
		FliesRound (water, () => flight.pA ? 0 : flight.pB ? 1 : 2, "flyingpoint1", "flyingpoint2", "flyingpoint3");
		Play ("hit Water Duck", "wait 0.02");
		Assert.False (flight.enabled);
		Assert.Equal ("inAirDeath", water.GetComponent<Animation> ().played.Last ());
		// The game ends about 2 s after the water duck is hit, and its object is removed.
		Play ("wait 1.9");
		Assert.False (GameGUI.isGameOver);
		Assert.Contains ("texture GameOverDB ", Play ("wait 0.2", "look"));
		Assert.Contains ("no object Water Duck", Play ("where Water Duck"));
	}

	[Fact]
	public void ShotEnemyRunsAtThePlayerAndDiesAtTheFifthHit ()
	{
		Program.Start (1);
		var enemy = Find ("Enemy");
		var attack = enemy.GetComponent<test> ();
		var played = enemy.GetComponent<Animation> ().played;
		var hitSound = Find ("Player").GetComponent<AudioSource> ();
		var start = enemy.transform.position;
		Play ("wait 2", "hit Enemy", "wait 0.02");
		// A hit does not move the enemy in that frame; it plays swing1 first.
		Assert.Equal (start, enemy.transform.position);
		Assert.Equal ("swing1", played.Last ());
		// Up to 1000 frames, which is 20 s, are allowed for the run to reach kill1.
		for (var n = 0; !attack.kill1; n++)
		{
			Assert.True (n < 1000);
			Play ("wait 0.02");
		}
		var player = Find ("Player").transform.position;
		Assert.True (Vector3.Distance (player, enemy.transform.position) < 25);
		Assert.True (Vector3.Dot (enemy.transform.rotation * Vector3.forward, (player - enemy.transform.position).normalized) > 0.8f);
		Assert.Contains ("run", played);
		// The texture covers the whole 800 by 480 screen.
		Assert.Contains ("texture tex [0 0 800 480]", Play ("look"));
		Play ("wait 3");
		// The player's hit sound plays 2 or 3 times in those 3 s.
		Assert.InRange (hitSound.plays, 2, 3);
		// With the first hit, these make four, which is not enough; the next hit is the fifth.
		Play ("hit Enemy", "hit Enemy", "hit Enemy", "wait 0.02");
		Assert.DoesNotContain ("die", played);
		Play ("hit Enemy", "wait 0.02");
		var plays = hitSound.plays;
		// About 2.9 s after the fifth hit, die has played, no more hit sounds have come, and the
		// object is destroyed within the next 0.2 s.
		Play ("wait 2.88");
		Assert.Equal ("die", played.Last ());
		Assert.Equal (plays, hitSound.plays);
		Assert.True (enemy);
		Play ("wait 0.2");
		Assert.False (enemy);
	}

	[Fact]
	public void EnemyRunsWhenABulletComesWithin10 ()
	{
		Program.Start (1);
		var enemy = Find ("Enemy");
		var start = enemy.transform.position;
		// The bullet is made 5 away, inside the distance of 10, without hitting the enemy, so no
		// OnCollisionEnter is sent and it stays.
		new GameObject ("Bullet") { tag = "Bullet" }.transform.position = start + new Vector3 (5, 0, 0);
		Play ("wait 1.9");
		Assert.Equal (start, enemy.transform.position);
		Play ("wait 0.5");
		// The enemy stays put for 1.9 s and has moved by 2.4 s.
		Assert.NotEqual (start, enemy.transform.position);
		Assert.Contains ("run", enemy.GetComponent<Animation> ().played);
	}

	[Fact]
	public void ZoomedSniperShowsTheRangeUnderTheSight ()
	{
		Program.Start (1);
		Assert.DoesNotContain (" m. ", Play ("wait 0.1", "look"));
		// Key Mouse1 toggles the zoom. 39 fits the enemy being placed 40 along the sight ray, less
		// the radius of 1 that Physics.Raycast gives each body.
		Assert.Contains ("label 39 m. ", Play ("key Mouse1", "look"));
		Assert.DoesNotContain (" m. ", Play ("key Mouse1", "look"));
	}

	[Fact]
	public void AutoDestroyRemovesItsObjectWhenTimeRunsOut ()
	{
		Program.Start (1);
		var shell = new GameObject ("Shell");
		shell.AddComponent<AutoDestroy> ().time = 1;
		Play ("wait 0.9");
		Assert.True (shell);
		// Time 1 has not run out at 0.9 s; by 1.1 s the end-of-frame destroy has removed the
		// object.
		Play ("wait 0.2");
		Assert.False (shell);
	}
}
