/*
 * Drives the game level through Play's scripted commands and checks pausing, zombie spawns, kills
 * and pickups, the end of a wave, the upgrade pages, game over, the door, bullet hits and
 * globalVar.fadeIn. Play.Game resets the shared statics and loads level 2, so each test starts a
 * fresh run, while Play.Then continues the same run. Waits are in seconds of game time and fall
 * just before and just after the moment under test, such as 9.8 and 10.3 around the zombie at ten
 * seconds.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void PauseStopsTimeAndResumeOrHomeLeavesThePausePage ()
	{
		// Play.Run starts at the menu, so the script waits out the intro and picks mode2 before
		// pausing.
		Play.Run ("wait 5", "click PLAY", "wait 1.5", "click mode2", "wait 1.5", "click goplay", "wait 0.5", "click pause");
		Assert.Equal (globalVar.gamestate.pause, globalVar.pGamestate);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new Vector2 (0.5f, 0.31f), (Vector2)Play.At ("Resume"));
		Assert.True (Play.Shows ("upgradeBG"));

		Play.Then ("click Resume");
		Assert.Equal (globalVar.gamestate.running, globalVar.pGamestate);
		Assert.Equal (1, Time.timeScale);
		// Resume sits at x 0.5 while the pause page shows and at -1 once it is gone.
		Assert.Equal (-1f, Play.At ("Resume").x);

		// Escape stops time but leaves Resume at -1; here and below, a click at 0.5 0.5 follows
		// each state change before that state's buttons are used.
		Play.Then ("key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (-1f, Play.At ("Resume").x);
		Play.Then ("click 0.5 0.5", "click Home");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void AZombieComesTenSecondsInAndThePatientCountdownRunsWithItsAlert ()
	{
		Play.Game ("wait 9.8");
		Assert.Equal (0, Play.Count ("zombie"));
		Assert.False (Play.Shows ("patientH"));
		Assert.False (Play.Find ("indicator").GetComponent<Renderer> ().enabled);

		// 9.8 plus 0.5 puts the run at 10.3 s, just past the spawn, with the zombie 8 units from
		// the origin along x on either side.
		Play.Then ("wait 0.5");
		Assert.Equal (1, Play.Count ("zombie"));
		Assert.Equal (8f, System.Math.Abs (Play.At ("zombie").x));
		Assert.True (Play.Shows ("patientH"));
		Assert.Equal ("20", Play.Text ("patientTime"));
		Assert.True (Play.Shows ("alert"));
		Assert.True (Play.Find ("indicator").GetComponent<Renderer> ().enabled);
		Assert.NotEqual (0, Play.Find ("indicator").transform.rotation.y);

		// At 16.5 s, 6.2 s after the spawn, the alert is gone and the countdown reads 14.
		Play.Then ("wait 6.2");
		Assert.False (Play.Shows ("alert"));
		Assert.Equal ("14", Play.Text ("patientTime"));

		// By 30.5 s the countdown has ended: Text returns an empty string rather than null, so the
		// GUIText is still enabled, and the zombie stays.
		Play.Then ("wait 14");
		Assert.False (Play.Shows ("patientH"));
		Assert.Equal ("", Play.Text ("patientTime"));
		Assert.Equal (1, Play.Count ("zombie"));
	}

	[Fact]
	public void TheNextZombieComesOnlyOnceTheLastIsGoneAndFifteenToTwentyNineSecondsLater ()
	{
		Play.Game ();
		// A 100 s wave keeps the wave from ending within the 40 s below; the default wave ends by
		// 60 s.
		Play.Find ("zombieWave").GetComponent<zombieWave> ().waveLength = 100;
		Play.Then ("wait 40");
		Assert.Equal (1, Play.Count ("zombie"));

		// Destroyed at 40 s, there is still no zombie at 54.9 s but one by 69.9 s, so the next one
		// comes between 14.9 and 29.9 s after the last is gone.
		Play.Then ("destroy zombie", "wait 14.9");
		Assert.Equal (0, Play.Count ("zombie"));
		Play.Then ("wait 15");
		Assert.Equal (1, Play.Count ("zombie"));
	}

	[Fact]
	public void NoZombieWhileTheWaveTimerIsStopped ()
	{
		Play.Game ("wait 0.1");
		zombieWave.startTimer = false;
		Play.Then ("wait 12");
		Assert.Equal (0, Play.Count ("zombie"));
	}

	[Fact]
	public void AKilledZombieDropsAPickupPaysAndEndsTheCountdown ()
	{
		// The zombie is killed at 12.5 s, two seconds after it appeared.
		Play.Game ("wait 10.5", "wait 2", "destroy zombie");
		Assert.Equal (100, globalVar.money);
		Assert.Equal (1, globalVar.zombiekills);
		GameObject pickup = Play.Find ("ammo") ?? Play.Find ("health");
		Assert.Equal (0.5f, pickup.transform.position.y);
		Assert.False (Play.Shows ("patientH"));
		Assert.False (Play.Shows ("alert"));

		Play.Then ("wait 5.1");
		// A destroyed Unity object converts to false, so this checks that the pickup is gone
		// within 5.1 s.
		Assert.False (pickup);
	}

	[Fact]
	public void QuittingOrLeavingTheLevelDropsNothing ()
	{
		Play.Game ("wait 11");
		// The zombie is still alive when the scene quits; leaving the level afterwards must pay
		// nothing and drop no pickup.
		Scene.Quit ();
		Assert.Equal (0, globalVar.money);
		Assert.Equal (0, Play.Count ("ammo") + Play.Count ("health"));

		Play.Game ("wait 11", "key Escape", "click 0.5 0.5", "click Home");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (0, globalVar.money);
		Assert.Equal (0, globalVar.zombiekills);
	}

	[Fact]
	public void TheWaveEndsThenUpgradeShowsEachGunAndNextStartsTheNextWave ()
	{
		Play.Game ("wait 60.1");
		Assert.Equal (globalVar.gamestate.wave, globalVar.pGamestate);
		Assert.False (zombieWave.startTimer);

		Play.Then ("click 0.5 0.5", "wait 1.2");
		Assert.Equal ("Wave Complete", Play.Text ("wavescomplete"));
		Assert.Equal ("X 0", Play.Text ("kill"));
		Assert.Equal ("wavecomplete", Play.Texture ("wavecomplete"));
		Assert.Equal (0.5f, Play.At ("upgrade").x, 2);

		Play.Then ("click upgrade", "wait 1.2");
		Assert.Equal ("DAMAGE :50%", Play.Text ("Damage"));
		Assert.True (Play.Find ("upgradeCam").GetComponent<Camera> ().enabled);
		Assert.Equal (-1f, Play.At ("upgradeCam").x, 1);
		Assert.Equal (0.9f, Play.At ("next").x, 2);

		// Three right arrows reach a page that shows a rate, three left arrows return to 50%
		// damage, and one right arrow shows 60%.
		Play.Then ("click right_arrow", "click right_arrow", "click right_arrow");
		Assert.Equal ("RATE :50,000", Play.Text ("Rate"));
		Play.Then ("click left_arrow", "click left_arrow", "click left_arrow");
		Assert.Equal ("DAMAGE :50%", Play.Text ("Damage"));
		Play.Then ("click right_arrow");
		Assert.Equal ("DAMAGE :60%", Play.Text ("Damage"));

		// The player is moved away first, so x 0 afterwards shows that next puts it back.
		Play.Then ("move Player 3 0 3", "click next");
		Assert.Equal (globalVar.gamestate.running, globalVar.pGamestate);
		Assert.True (zombieWave.startTimer);
		Assert.Equal (0f, Play.At ("Player").x);
		Assert.False (Play.Find ("upgradeCam").GetComponent<Camera> ().enabled);
	}

	[Fact]
	public void GameOverShowsMissionFailedWithRetryAndHome ()
	{
		Play.Game ("wait 0.5");
		globalVar.pGamestate = globalVar.gamestate.dead;
		Play.Then ("click 0.5 0.5", "wait 1.2");
		Assert.Equal ("Mission Failed", Play.Text ("wavescomplete"));
		Assert.Equal ("gameover", Play.Texture ("wavecomplete"));
		Assert.Equal (0.73f, Play.At ("retry").x, 2);
		Assert.Equal (0.17f, Play.At ("home").x, 2);
		Assert.False (Play.Shows ("pause"));

		Play.Then ("click retry", "wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
		// Retry loads level 2 again, where the retry button starts off screen at x 2.
		Assert.Equal (2f, Play.At ("retry").x);
		globalVar.pGamestate = globalVar.gamestate.dead;
		Play.Then ("click 0.5 0.5", "wait 1.2", "click home");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TheDoorSlidesOpenWhileThePlayerIsInItsTrigger ()
	{
		Play.Game ("wait 0.5");
		float closed = Play.At ("door").x;
		// Standing at 5 0 0 for a second slides the door 1.5 to 1.7 along x; back at the origin it
		// returns to within 0.1 of where it started.
		Play.Then ("move Player 5 0 0", "wait 1");
		Assert.InRange (Play.At ("door").x - closed, 1.5f, 1.7f);
		Play.Then ("move Player 0 0 0", "wait 1");
		Assert.InRange (Play.At ("door").x - closed, -0.1f, 0.1f);
	}

	[Fact]
	public void ABulletThatMeetsAWallLeavesAHitEffect ()
	{
		Play.Game ("wait 0.5", "move bullet 0 1 12");
		Assert.Equal (0, Play.Count ("bullet"));
		Assert.Equal (1, Play.Count ("hitEffect"));
		Play.Then ("wait 1.1");
		Assert.Equal (0, Play.Count ("hitEffect"));
	}

	[Fact]
	public void FitscreenStretchesTheAlertOverTheScreen ()
	{
		Play.Game ("wait 0.1");
		Rect r = Play.Find ("alert").guiTexture.GetScreenRect ();
		Assert.Equal (new Rect (0, 0, Screen.width, Screen.height), r);
	}

	[Theory]
	[InlineData ("zombiedie")]
	[InlineData ("heartbeat")]
	public void PlaySoundsPlaysTheNamedClip (string clip)
	{
		Play.Game ("wait 0.1");
		// SendMessage runs outside Play.Then, so the test sets its own writer to catch the printed
		// line.
		System.IO.StringWriter output = new System.IO.StringWriter ();
		System.Console.SetOut (output);
		Play.Find ("audio").SendMessage ("PlaySounds", clip);
		Assert.Contains ("audio plays " + clip, output.ToString ());
	}

	[Fact]
	public void FadeInPulsesTheAlpha ()
	{
		Play.Game ();
		GUITexture g = Play.Find ("pause").guiTexture;
		float low = 1, high = 0;
		// The first 30 steps are skipped so the pulse is under way before the lowest and highest
		// alpha are taken over the other 90.
		for (int i = 0; i < 120; i++) {
			Scene.Step ();
			globalVar.fadeIn (g, 4);
			if (i < 30)
				continue;
			low = System.Math.Min (low, g.color.a);
			high = System.Math.Max (high, g.color.a);
		}
		Assert.InRange (low, 0.2f, 0.3f);
		Assert.InRange (high, 0.95f, 1f);
	}
}
