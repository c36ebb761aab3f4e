// The host's part: builds a scene with the menu, the banner and the sensor camera, then runs its
// frames from commands typed one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	const float FrameTime = 0.02f;
	static string scene;
	public static AudioSource music;
	public static MinimalSensorCamera sensor;

	static bool Running {
		get { return !Application.quit && Application.loadedLevelName == scene; }
	}

	public static void Main (string[] args) {
		Load (args.Length > 0 ? args [0] : "Main");
		for (string line = ""; line != null; line = Console.ReadLine ()) {
			if (!Run (line)) {
				Console.WriteLine (Application.quit ? "Application.Quit" : "Loading level " + Application.loadedLevelName);
				return;
			}
			foreach (string drawn in GUI.drawn)
				Console.WriteLine ("  " + drawn);
			Console.WriteLine ("level {0}, music {1}, sensor camera {2}", scene, music.isPlaying ? "on" : "off", sensor.enabled ? "on" : "off");
		}
	}

	/// <summary>
	/// Builds the scene as its inspector would; in any scene but Main the menu starts on the map.
	/// </summary>
	public static void Load (string level) {
		Engine.Clear (level);
		scene = level;
		GameObject musicObject = new GameObject ("Main_Music");
		musicObject.audio = music = new AudioSource ();
		GUI_Main menu = new GameObject ("Menu").AddComponent<GUI_Main> ();
		menu.Main_Music = musicObject;
		menu.Bg_ = Placeholder ("Bg_");
		menu.quit_tex = Placeholder ("quit_tex");
		menu.map_ = Placeholder ("map_");
		menu.loading_Tex = Placeholder ("loading_Tex");
		menu.Loading_bg = Enumerable.Range (0, 5).Select (i => Placeholder ("Loading_bg" + i)).ToArray ();
		menu.sprite_ = Enumerable.Range (0, 4).Select (i => Placeholder ("sprite_" + i)).ToArray ();
		menu.gui = new GUISkin { customStyles = "Music MusicOff Sound SoundOff Yes No".Split (' ').Select (n => new GUIStyle { name = n }).ToArray () };
		menu.play_btn = new GUIStyle { name = "play_btn" };
		menu.Text_ = new GUIStyle { name = "Text_" };
		menu.AnimTime = 0.1f;
		menu.selection_ = level != "Main";
		new GameObject ("AdMob") { tag = "AdMob" }.AddComponent<GoogleMobileAdsDemoScript> ();
		GameObject camera = new GameObject ("Camera");
		sensor = camera.AddComponent<MinimalSensorCamera> ();
		camera.AddComponent<GyroEnableDisable> ().gyro = sensor;
	}

	static Texture Placeholder (string name) {
		return new Texture { name = name, width = 256, height = 256 };
	}

	/// <summary>
	/// Runs one command: screen W H, click X Y, key Escape, wait SECONDS or send OBJECT METHOD.
	/// Anything else runs one plain frame. False once the game has quit or loaded another level.
	/// </summary>
	public static bool Run (string command) {
		string[] words = command.Split (' ');
		KeyCode key = KeyCode.None;
		Vector2? click = null;
		int frames = 1;
		switch (words [0]) {
		case "screen":
			Screen.width = int.Parse (words [1]);
			Screen.height = int.Parse (words [2]);
			break;
		case "click":
			click = new Vector2 (float.Parse (words [1]), float.Parse (words [2]));
			break;
		case "key":
			key = (KeyCode)Enum.Parse (typeof (KeyCode), words [1]);
			break;
		case "wait":
			frames = (int)Math.Round (float.Parse (words [1]) / FrameTime);
			break;
		case "send":
			GameObject.Find (words [1]).SendMessage (words [2]);
			break;
		}
		for (int i = 0; i < frames && Running; i++)
			Engine.Frame (FrameTime, key, click);
		return Running;
	}
}
