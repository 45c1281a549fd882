/*
 * Tests drive the menu scene: each starts it with Program.Start (0), then feeds Play a script of
 * clicks at the GUI points listed below, waits, key presses and "look" steps, whose returned text
 * lists drawn textures and buttons. Results are read back from the menu AudioSource, PlayerPrefs,
 * Said call counts, Application.loadedLevel and PlayerLoop.quit. PlayerPrefs persist between Play
 * calls within a test, so later steps see earlier purchases and settings.
 */
using UnityEngine;
using Xunit;

// Scene 0, live_manue. GUI points: Play 600 150, share 50 50, sound 140 50, more games 600 270,
// help 600 380; map screen: back 40 50, urban 100 200, jungle 400 250; weapons: shotgun 200 250, sniper 600 250.
public class MenuTests : Game
{
	[Fact]
	public void MenuOpensWithAdsMusicAndButtons ()
	{
		Program.Start (0);
		// The menu music should already play at half volume, with one banner and one interstitial
		// requested at startup.
		var music = Find ("Menu").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Equal (0.5f, music.volume);
		Assert.Equal (1, Said ("AdsManager.ShowBanner"));
		Assert.Equal (1, Said ("AdsManager.ShowAdmobInterstitial"));
		var screen = Play ("look");
		Assert.Contains ("texture MainMenu/menu_bg", screen);
		Assert.Contains ("button MainMenu/menu_Play_N", screen);
	}

	[Fact]
	public void PlayOpensTheMapScreenAndBackReturns ()
	{
		Program.Start (0);
		Assert.Contains ("texture LevelsMenu/mapsBG", Play ("click 600 150", "wait 0.02", "look"));
		Assert.Contains ("texture MainMenu/menu_bg", Play ("click 40 50", "wait 0.02", "look"));
	}

	[Fact]
	public void UrbanMapOpensTheWeaponsAndTheJungleStaysLocked ()
	{
		Program.Start (0);
		// With no score the jungle click changes nothing: the lock texture stays and no
		// environment is stored yet.
		var screen = Play ("click 600 150", "click 400 250", "look");
		Assert.Contains ("texture LevelsMenu/snowlock", screen);
		Assert.Contains ("texture LevelsMenu/desert", screen);
		Assert.Equal ("", PlayerPrefs.GetString ("environment"));
		// Only picking the urban map stores "scen1" and switches to the weapon screen.
		Assert.Contains ("texture LevelsMenu/weaponsBG", Play ("click 100 200", "wait 0.02", "look"));
		Assert.Equal ("scen1", PlayerPrefs.GetString ("environment"));
	}

	[Fact]
	public void WeaponsShowAnAdAndTheShotgunStartsTheUrbanLevel ()
	{
		Program.Start (0);
		var screen = Play ("click 600 150", "click 100 200", "wait 0.1", "look");
		Assert.Contains ("texture LevelsMenu/870mcs", screen);
		// The weapon screen adds a second interstitial on top of the one shown at startup.
		Assert.Equal (2, Said ("AdsManager.ShowAdmobInterstitial"));
		Assert.Contains ("texture LevelsMenu/mapsBG", Play ("click 40 50", "wait 0.02", "look"));
		// Re-entering urban and picking the shotgun stores the gun, loads level 1 and shows the
		// activity indicator once.
		Play ("click 100 200", "wait 0.02", "click 200 250", "wait 0.02");
		Assert.Equal ("shotgun", PlayerPrefs.GetString ("gun"));
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Said ("Handheld.StartActivityIndicator"));
	}

	[Fact]
	public void BoughtJungleAndSniperStartTheJungleLevel ()
	{
		// 500 covers both prices: 500 - 200 for the jungle - 300 for the sniper leaves 0.
		PlayerPrefs.SetInt ("TotalScore", 500);
		Program.Start (0);
		Play ("click 600 150", "click 400 250", "wait 0.02");
		Assert.Equal ("scen2", PlayerPrefs.GetString ("environment"));
		Play ("click 600 250", "wait 0.02");
		Assert.Equal ("sniper", PlayerPrefs.GetString ("gun"));
		Assert.Equal (0, Pref ("TotalScore"));
		Assert.Equal (2, Application.loadedLevel);
	}

	// The jungle is bought on the map screen from 200, the sniper on the weapon screen from 300; each once.
	[Theory]
	[InlineData (199, "locked", 200, false)]
	[InlineData (200, "locked", 200, false)]
	[InlineData (299, "sniper", 300, true)]
	[InlineData (300, "sniper", 300, true)]
	public void PurchasesAreMadeOnceFromTheirPrice (int score, string bought, int price, bool weapons)
	{
		PlayerPrefs.SetInt ("TotalScore", score);
		// For the sniper rows the jungle flag is preset, so only the sniper price is at stake on
		// the weapon screen reached through urban.
		if (weapons) PlayerPrefs.SetString ("mappepurchesed", "true");
		Program.Start (0);
		Play ("click 600 150", weapons ? "click 100 200" : "wait 0.02", "wait 0.1");
		// Example: score 299 against price 300 leaves "sniper" empty and 299 unchanged; 300 stores
		// "true" and leaves 0.
		var made = score >= price;
		Assert.Equal (made ? "true" : "", PlayerPrefs.GetString (bought));
		Assert.Equal (made ? score - price : score, Pref ("TotalScore"));
		// Restoring the score and waiting again must not charge twice.
		PlayerPrefs.SetInt ("TotalScore", score);
		Play ("wait 0.1");
		Assert.Equal (score, Pref ("TotalScore"));
	}

	[Fact]
	public void SoundSettingReachesTheNextLevel ()
	{
		Program.Start (0);
		// The sound button stops the music and stores "muted", which the next level shows as a
		// paused AudioListener.
		Play ("click 140 50");
		Assert.False (Find ("Menu").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("muted", PlayerPrefs.GetString ("Sound"));
		Play ("wait 0.02", "click 600 150", "click 100 200", "wait 0.02", "click 200 250", "wait 0.02");
		Assert.True (AudioListener.pause);
		// Back in the menu, two sound clicks end with music playing, a click one-shot and
		// "enabled" stored, so the next level runs unpaused.
		Play ("key Escape", "click 400 400", "wait 0.02", "click 140 50", "wait 0.02", "click 140 50");
		var music = Find ("Menu").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Contains ("onbuttonclick", music.oneShots);
		Assert.Equal ("enabled", PlayerPrefs.GetString ("Sound"));
		Play ("wait 0.02", "click 600 150", "click 100 200", "wait 0.02", "click 200 250", "wait 0.02");
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void HelpOpensAndItsBackReturns ()
	{
		Program.Start (0);
		// The help screen's back button sits at 40 290, not at the map screen's 40 50.
		Assert.Contains ("texture Help ", Play ("click 600 380", "wait 0.02", "look"));
		Assert.Contains ("onbuttonclick", Find ("Menu").GetComponent<AudioSource> ().oneShots);
		Assert.Contains ("texture MainMenu/menu_bg", Play ("click 40 290", "wait 0.02", "look"));
	}

	[Fact]
	public void ShareHandsTheTitleAndLinkToTheShareSheet ()
	{
		Program.Start (0);
		Play ("click 50 50");
		Assert.Equal (1, Said ("SocialNetworks.ShareURL Duck Season https://play.google.com/store/apps/details?id=com.example.duckseason"));
	}

	[Fact]
	public void MoreGamesOpensTheStorePage ()
	{
		Program.Start (0);
		Play ("click 600 270");
		Assert.Equal (1, Said ("Application.OpenURL https://play.google.com/store/apps/dev?id=0000000000000000000"));
	}

	[Fact]
	public void EscapeAsksBeforeQuitting ()
	{
		Program.Start (0);
		// Escape only opens a dialog; 400 390 closes it without quitting, while 400 290 sets
		// PlayerLoop.quit.
		Assert.Contains ("texture dialog_frame", Play ("key Escape", "look"));
		Assert.Contains ("button MainMenu/menu_Play_N", Play ("click 400 390", "wait 0.02", "look"));
		Assert.False (PlayerLoop.quit);
		Play ("key Escape", "click 400 290");
		Assert.True (PlayerLoop.quit);
	}
}
