/*
 * Drives the example host through typed commands and checks what the menu draws, what it stores in
 * PlayerPrefs, what it prints and which level it loads. xUnit builds a new instance for each test,
 * so the constructor gives every test captured console output, an empty prefs file and a freshly
 * loaded Main scene. The expected rects are those the stub GUI records for a 1280x800 screen, and
 * each wait converts seconds into 0.02 s frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One class, so one collection: the tests share the engine's static state.
/// </summary>
public class MenuTests {
	StringWriter output = new StringWriter ();

	public MenuTests () {
		Console.SetOut (output);
		// GetTempFileName creates an empty file, which Read turns into an empty dictionary, so
		// every pref starts at its default.
		PlayerPrefs.path = Path.GetTempFileName ();
		Program.Load ("Main");
	}

	static void Drawn (string drawn) {
		Assert.Contains (drawn, GUI.drawn);
	}

	[Fact]
	public void StartResetsControlAndAttackTimeAndShowsStoredMusicAndSound () {
		// The prefs are written before the first frame so that Start reads them when the empty
		// command runs that frame.
		File.WriteAllLines (PlayerPrefs.path, new[] { "Control=2", "Music=0", "Sound=0", "AttackTime=9" });
		Program.Run ("");
		Assert.Equal (0, PlayerPrefs.GetInt ("Control", 1));
		// SetFloat writes with the invariant culture, so the line reads 2.5 whatever the machine's
		// culture is.
		Assert.Contains ("AttackTime=2.5", File.ReadAllLines (PlayerPrefs.path));
		Assert.False (Program.music.isPlaying);
		Drawn ("MusicOff at 1160,597 112x99");
		Drawn ("SoundOff at 1160,694 112x99");
		Assert.Contains ("AdController loaded section YOUR_SECTION_ID", output.ToString ());
	}

	[Fact]
	public void MusicButtonFlipsStoredMusicAndPlaysOrStops () {
		Program.Run ("");
		Assert.True (Program.music.isPlaying);
		// Button draws before it reports the click, so the new MusicOff style only shows in the
		// frame after this one.
		Program.Run ("click 1200 650");
		Program.Run ("");
		Assert.Equal (0, PlayerPrefs.GetInt ("Music", 1));
		Assert.False (Program.music.isPlaying);
		Drawn ("MusicOff at 1160,597 112x99");
		// The file still holds Music=0 after the reload, so this click, made in the first frame,
		// flips the value back to 1.
		Program.Load ("Main");
		Program.Run ("click 1200 650");
		Assert.Equal (1, PlayerPrefs.GetInt ("Music", 0));
		Assert.True (Program.music.isPlaying);
	}

	[Fact]
	public void SoundButtonFlipsStoredSound () {
		Program.Run ("click 1200 740");
		Program.Run ("");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound", 1));
		Drawn ("SoundOff at 1160,694 112x99");
		Program.Run ("click 1200 740");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound", 0));
	}

	[Fact]
	public void PlayHidesBannerThenLoadsWeaponSelectHalfASecondLater () {
		Program.Run ("click 640 700");
		Assert.Contains ("Banner hidden", output.ToString ());
		// The click frame plus 20 frames brings the time to 0.42 s, still on Main; 10 more frames,
		// to 0.62 s, load the next level.
		Assert.True (Program.Run ("wait 0.4"));
		Assert.False (Program.Run ("wait 0.2"));
		Assert.Equal ("weaponSelect", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeOpensAndClosesQuitPromptNoClosesYesQuits () {
		Program.Run ("key Escape");
		Drawn ("quit_tex at 0,0 1280x800");
		Program.Run ("key Escape");
		Drawn ("play_btn at 499,667 282x98");
		Program.Run ("key Escape");
		Program.Run ("click 640 600");
		Program.Run ("");
		Drawn ("play_btn at 499,667 282x98");
		Program.Run ("key Escape");
		// Run returns false once Application.quit is set.
		Assert.False (Program.Run ("click 640 500"));
		Assert.True (Application.quit);
	}

	[Fact]
	public void MapOpensRoadsUpToStoredLevelAndLoadsThemAfterTheVsScreen () {
		// PlayerPrefs lives in the file, so it survives the Load that follows.
		PlayerPrefs.SetInt ("Level", 1);
		Program.Load ("Map");
		Program.Run ("wait 0.2");
		Drawn ("sprite_1 at 1024,544 200x200");
		Drawn ("sprite_1 at 824,444 200x200");
		Drawn ("sprite_0 at 524,544 200x200");
		Assert.DoesNotContain ("AdController", output.ToString ());
		Program.Run ("click 600 700");
		Program.Run ("");
		Drawn ("map_ at 0,0 1280x800");
		Program.Run ("click 900 500");
		Program.Run ("");
		Drawn ("Loading_bg1 at 0,0 1280x800");
		Assert.DoesNotContain ("loading_Tex at 512,519 256x256", GUI.drawn);
		Assert.True (Program.Run ("wait 1.2"));
		Drawn ("loading_Tex at 512,519 256x256");
		Assert.False (Program.Run ("wait 2"));
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeClosesMapBeforeQuitPrompt () {
		Program.Load ("Map");
		Program.Run ("key Escape");
		Drawn ("play_btn at 499,667 282x98");
		Assert.DoesNotContain ("quit_tex at 0,0 1280x800", GUI.drawn);
	}

	[Fact]
	public void LevelFiveOpensEveryRoad () {
		PlayerPrefs.SetInt ("Level", 5);
		Program.Load ("Map");
		Program.Run ("wait 0.2");
		Drawn ("sprite_1 at 624,244 200x200");
		Program.Run ("click 700 300");
		Assert.False (Program.Run ("wait 3.1"));
		Assert.Equal ("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void AutoResizeScalesDrawingAndClicks () {
		Program.Run ("screen 1920 1200");
		// Both axes scale by 1.5 (1920/1280 and 1200/800), so 1160,597 112x99 becomes 1740,895.5
		// 168x148.5, and the click at 1800,950 falls inside it.
		Drawn ("Music at 1740,895.5 168x148.5");
		Program.Run ("click 1800 950");
		Assert.Equal (0, PlayerPrefs.GetInt ("Music", 1));
	}

	[Fact]
	public void DisableMainStopsDrawingTheMenu () {
		Program.Run ("send Menu DisableMain");
		Assert.Empty (GUI.drawn);
	}

	[Fact]
	public void BannerLoadsAndShowsAtTopHidesOnMessageAndIsDestroyedWithTheScene () {
		Program.Run ("");
		Assert.Contains ("HandleAdLoaded event received." + Environment.NewLine + "Banner shown at Top", output.ToString ());
		Program.Run ("send AdMob HideBanner");
		Assert.Contains ("Banner hidden", output.ToString ());
		Program.Load ("Main");
		// Load clears the scene, which calls OnDestroy on the started banner script, so its
		// Destroy line is the last output.
		Assert.EndsWith ("Banner destroyed" + Environment.NewLine, output.ToString ());
	}

	[Fact]
	public void GyroMessagesSwitchTheSensorCamera () {
		// SendMessage calls the method on each script of Camera, and then Run runs one frame.
		Program.Run ("send Camera DisableGyro");
		Assert.False (Program.sensor.enabled);
		Program.Run ("send Camera EnableGyro");
		Assert.True (Program.sensor.enabled);
	}
}
