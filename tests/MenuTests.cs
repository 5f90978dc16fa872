/*
 * Runs the main menu from its start through Play.Run and checks the intro, the page swipes between
 * the main buttons, modes and characters, the settings, and the ad service calls. Buttons are
 * GUITextures placed in screen fractions, so a value such as 2.18 or -1 puts one off screen, and
 * each slide is checked by where a button sits after a wait of about 1.5 s.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void IntroTiltsTheCameraThenSlidesTheMainButtonsInAndAsksForAPopupAd ()
	{
		// At 1 s the intro is still running, so PLAY is still off the top and no music has
		// started; by 5 s everything is in place.
		string output = Play.Run ("wait 1");
		Assert.Equal (2.18f, Play.At ("PLAY").y, 2);
		Assert.DoesNotContain ("menu music", output);

		output = Play.Then ("wait 4");
		Assert.Contains ("Main Camera plays menu music", output);
		Assert.Contains ("would show a popup ad", output);
		Assert.Equal (0.54f, Play.At ("PLAY").y, 2);
		Assert.Equal (0.32f, Play.At ("SIDE BAR").x, 2);
		Assert.Equal (0.9f, Play.At ("buy pro").x, 2);
		Assert.Equal (0.42f, Play.At ("LEADER").y, 2);
		Assert.Equal (80, Play.Find ("LEADER").guiTexture.GetScreenRect ().width);
		Assert.Equal (Screen.width, Play.Find ("loading").guiTexture.GetScreenRect ().width);
	}

	[Fact]
	public void PlayBringsTheModesAndBackReturnsToTheMainButtons ()
	{
		string output = Play.Run ("wait 5", "click 0.08 0.9", "click PLAY", "wait 1.5");
		// Any exception printed during the swipe lands in the captured output.
		Assert.DoesNotContain ("Exception", output);
		Assert.Contains ("would hide the popup ad", output);
		Assert.Contains ("mainMenu plays pageswipe", output);
		Assert.Contains ("LevelSelection Called", output);
		Assert.Equal (0.66f, Play.At ("mode1").x, 2);
		Assert.Equal (2.18f, Play.At ("PLAY").y, 2);

		Play.Then ("click back", "wait 2");
		Assert.Equal (-1f, Play.At ("mode1").x, 2);
		Assert.Equal (0.54f, Play.At ("PLAY").y, 2);
		Assert.Equal (0.9f, Play.At ("buy pro").x, 2);
		Assert.Equal (0.9f, Play.At ("buy pro").y, 2);
		// Once back has been used, the click at 0.08 0.9 no longer brings the modes in.
		Play.Then ("click 0.08 0.9", "wait 1.5");
		Assert.Equal (-1f, Play.At ("mode1").x, 2);

		Play.Then ("click SETTING", "wait 1.5");
		Assert.Equal (0.31f, Play.At ("SOUND ON").x, 2);
		Assert.True (Play.Find ("back").guiTexture.enabled);
	}

	[Theory]
	[InlineData ("mode1", 3)]
	[InlineData ("mode2", 2)]
	public void ACharacterAndGoplayLoadTheModesLevel (string mode, int level)
	{
		// Choosing character2 sets playerselescted to 2, slides its details in to x 0.3 and moves
		// the camera to x 2.
		Play.Run ("wait 5", "click PLAY", "wait 1.5", "click " + mode, "wait 1.5", "click character2", "wait 1.5");
		Assert.Equal (2, globalVar.playerselescted);
		Assert.Equal (0.3f, Play.At ("details2").x, 2);
		Assert.Equal (-1f, Play.At ("details1").x, 2);
		Assert.Equal (2f, Play.At ("Main Camera").x, 1);

		Play.Then ("click character1", "wait 1.5");
		Assert.Equal (1, globalVar.playerselescted);
		Assert.Equal (0.3f, Play.At ("details1").x, 2);

		Play.Then ("click goplay");
		Assert.Equal (level, Application.loadedLevel);
		Assert.NotNull (Play.Find ("Uiscript"));
	}

	[Fact]
	public void HomeReloadsTheMenu ()
	{
		// Home reloads level 0, where the intro starts over with PLAY off screen.
		Play.Run ("wait 5", "click PLAY", "wait 1.5", "click mode2", "wait 1.5", "click home", "wait 0.5");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (-1f, Play.At ("home").x, 2);
		Assert.Equal (2.18f, Play.At ("PLAY").y, 2);
	}

	[Fact]
	public void TheSoundTogglePausesAndResumesAudioAndShowsWhatIsHeard ()
	{
		Play.Run ("wait 5", "click SETTING", "wait 1.5");
		string output = Play.Then ("click SOUND ON");
		Assert.True (AudioListener.pause);
		Assert.Equal ("soundOff", Play.Texture ("SOUND ON"));
		// The pageswipe sound is heard only while sound is on, so the first click plays none and
		// the second does.
		Assert.DoesNotContain ("pageswipe", output);

		output = Play.Then ("click SOUND ON");
		Assert.False (AudioListener.pause);
		Assert.Equal ("soundOn", Play.Texture ("SOUND ON"));
		Assert.Contains ("pageswipe", output);
	}

	[Fact]
	public void MoreGamesAndFbGoToTheAdService ()
	{
		string output = Play.Run ("wait 5", "click SETTING", "wait 1.5", "click MORE GAME", "click fb");
		Assert.Contains ("would show more games", output);
		Assert.Contains ("would share", output);
	}

	[Fact]
	public void TheBadgeCountsUnseenGamesAcrossStartsAndTheTapMarksThemSeen ()
	{
		// The feed path goes through MOREGAMES_XML and the game records in PlayerPrefs start
		// empty, so the badge depends only on the feeds written below.
		string feed = Path.GetTempFileName ();
		Environment.SetEnvironmentVariable ("MOREGAMES_XML", feed);
		PlayerPrefs.SetString ("newgamename", "");
		PlayerPrefs.SetString ("oldgames", "");
		try {
			File.WriteAllText (feed, "<games><game>Alpha</game><game>Old</game></games>");
			Play.Run ("wait 0.1");
			// Each Play.Run is a new start that reads the feed again: m1 after the first feed, m2
			// once Beta appears, and m2 again when the feed has not changed.
			Assert.Equal ("m1", Play.Texture ("MORE GAME"));
			File.WriteAllText (feed, "<games><game>Beta</game></games>");
			Play.Run ("wait 0.1");
			Assert.Equal ("m2", Play.Texture ("MORE GAME"));
			Play.Run ("wait 0.1");
			Assert.Equal ("m2", Play.Texture ("MORE GAME"));

			// Tapping MORE GAME sets the badge to m, and a later start keeps it.
			Play.Then ("wait 5", "click SETTING", "wait 1.5", "click MORE GAME");
			Assert.Equal ("m", Play.Texture ("MORE GAME"));
			Play.Run ("wait 0.1");
			Assert.Equal ("m", Play.Texture ("MORE GAME"));
		} finally {
			// The variable and the file are removed even after a failed assertion, since later
			// tests run in the same process.
			Environment.SetEnvironmentVariable ("MOREGAMES_XML", null);
			File.Delete (feed);
		}
	}
}
