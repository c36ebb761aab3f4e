/*
 * Draws a menu flow with Unity's immediate-mode GUI on a 1280×800 canvas scaled to the screen: a
 * main menu, a quit prompt, a five-road level map and a sliding loading overlay. OnGUI picks one
 * screen per frame from Quit_bool, Vs_bool and selection_, while Update handles Escape, the
 * overlay slide and the map sprite frame. Music and sound flags persist in PlayerPrefs as 1/0, and
 * the style names Music_ and Sound_ mirror them so the buttons show the current state.
 */
using UnityEngine;
using System.Collections;
public class GUI_Main : MonoBehaviour {

	public Texture Bg_;
	private string Sound_;
	private string Music_;
	/// <summary>
	/// Design resolution; every Rect in this class uses these coordinates, and AutoResize maps them
	/// to the actual screen.
	/// </summary>
	private int Swidth = 1280;
	private int Sheight = 800;
	public GameObject Main_Music;
	public GUISkin gui;
	public GUIStyle play_btn;
	public GUIStyle more_btn;
	public Texture selec_title;
	public Texture Tick_Right;
	bool boy_ = true;
	public bool selection_ = false;
	bool girl_;
	public Texture quit_tex;
	bool Quit_bool = false;
	public Texture loading_img;
	public Texture[] Loading_bg;
	public Texture loading_Tex;
	private int level_num;
	private bool Vs_bool = false;
	float p1_pos = -1280;
	float p2_pos = 1280;
	float vs_pos=-800;
	public Texture map_;
	public Texture[] sprite_;
	public GUIStyle Text_;
	private float a_time;
	public float AnimTime;
	private int index=0;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Control",0) != 0)
		{
			PlayerPrefs.SetInt("Control",0);
		}
		if(PlayerPrefs.GetInt("Music",1) == 1)
		{
			Music_ = "Music";
			Main_Music.audio.Play();
		}
		else
		{
			Music_ = "MusicOff";
		}
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
			Sound_ = "Sound";
		}
		else
		{
			Sound_ = "SoundOff";
		}
		PlayerPrefs.SetFloat ("AttackTime", 2.5f);
		a_time = AnimTime;
		// The ad section is only initialised when this script runs in the scene named "Main".
		if (Application.loadedLevelName.Equals ("Main")) {
			AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
			AdController.loadAd();
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape closes the map first; otherwise it toggles the quit prompt open or closed.
			if(selection_ == true)
			{
				selection_ = false;
			}else if(Quit_bool == false)
			{
				Quit_bool = true;
			} else if(Quit_bool == true)
			{
				Quit_bool = false;
			}		
		}

		// At 800 units per second, vs_pos climbs from -800 to 0 in one second, about 13.3 per
		// frame at 60 fps. When Vs_bool is false, the offsets slide back out at the same rates.
		if(Vs_bool == true)
		{
			if(p1_pos < 0)
			{
				p1_pos += (Time.deltaTime*1000);
			}
			if(p2_pos > 0)
			{
				p2_pos -= (Time.deltaTime*1000);
			}
			if(vs_pos<0)
			{
				vs_pos += (Time.deltaTime*800);
			}
		}
		else
		{
			if(p1_pos > -Swidth)
			{
				p1_pos -= (Time.deltaTime*1000);
			}
			if(p2_pos < Swidth)
			{
				p2_pos += (Time.deltaTime*1000);
			}
			if(vs_pos > -Sheight)
			{
				vs_pos -= (Time.deltaTime*800);
			}		
		}

		// a_time counts down by frame time; once it drops below zero it refills from AnimTime and
		// index steps on, wrapping after the last sprite, e.g. with three sprites 0, 1, 2, 0.
		if (a_time < 0f) {
			a_time = AnimTime;
			if (index < sprite_.Length - 1)
				index += 1;
			else
				index = 0;
		} else {
			a_time -= Time.deltaTime;
		}
	}
	void OnGUI()
	{
		// Must run before any drawing so the scaled matrix applies to the whole frame.
		AutoResize (Swidth, Sheight);
		GUI.DrawTexture (new Rect (0, 0, Swidth, Sheight), Bg_);
		// The quit prompt takes precedence; otherwise the loading overlay is shown, then either
		// the main menu or, when selection_ is set, the map.
		if (Quit_bool == false) {
			if(Vs_bool == true)
			{
				Vs_Screen();
			}else if (selection_ == false) {
				MainMenu ();
			} else {
				ShowMap();
			}
		} else
			QuitMenu ();
	}

	IEnumerator LoadLevel() {
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel("weaponSelect");
	}
	void Vs_Screen()
	{
		// level_num indexes Loading_bg, so it must be set before Vs_bool becomes true; ShowMap
		// sets it just before starting LoadLevel(int).
		GUI.DrawTexture (new Rect (0, 0, Swidth, Sheight), Loading_bg [level_num]);
		// The group's top is -vs_pos: at -800 it sits below the 800-high canvas, and it rises to 0
		// as Update moves vs_pos.
		GUI.BeginGroup (new Rect (0, vs_pos* -1, Swidth, Sheight));
		GUI.DrawTexture (new Rect ((Swidth / 2) - (loading_Tex.width / 2), (Sheight - loading_Tex.height)-25, loading_Tex.width , loading_Tex.height ), loading_Tex);
		GUI.EndGroup ();
	}

	void DisableMain()
	{
		this.enabled = false;
	}

	void QuitMenu()
	{
		GUI.BeginGroup (new Rect (0, 0, Swidth, Sheight));
		GUI.DrawTexture (new Rect (0, 0, Swidth, Sheight), quit_tex);
		if (GUI.Button (new Rect ((Swidth / 2) - 138, Sheight - 350, 276, 85), "", gui.GetStyle ("Yes"))) {
			Application.Quit();
		}
		if (GUI.Button (new Rect ((Swidth / 2) - 138, Sheight - 250, 276, 85), "", gui.GetStyle ("No"))) {
			Quit_bool = false;
		}
		GUI.EndGroup ();
	}

	void MainMenu()
	{
		GUI.DrawTexture (new Rect (0, 0, Swidth, Sheight), Bg_);
		if (GUI.Button (new Rect ((Swidth / 2) - 141, Sheight - 98 - 35, 282, 98), "", play_btn)) {
			GameObject.FindGameObjectWithTag("AdMob").SendMessage("HideBanner");
			StartCoroutine(LoadLevel());
		}
		GUI.BeginGroup (new Rect (Swidth - 120, Sheight - 300, 112, 600));
		if (GUI.Button (new Rect (0, 97, 112, 99), "", gui.GetStyle (Music_))) {
			// The stored flag, not Music_, decides the toggle; the style name and playback are
			// then switched to match.
			if(PlayerPrefs.GetInt("Music",1) == 1)
			{
				//Turn Off Music
				PlayerPrefs.SetInt("Music",0);
				Music_ = "MusicOff";
				Main_Music.audio.Stop();
			}
			else
			{
				PlayerPrefs.SetInt("Music",1);
				Music_ = "Music";
				Main_Music.audio.Play();
			}
		}
		if (GUI.Button (new Rect (0, 194, 112, 99), "", gui.GetStyle (Sound_))) {
			// Only the stored flag and the button style change here; no audio is started or
			// stopped.
			if(PlayerPrefs.GetInt("Sound",1) == 1)
			{
				//Turn Off Sound
				PlayerPrefs.SetInt("Sound",0);
				Sound_ = "SoundOff";
			}
			else
			{
				PlayerPrefs.SetInt("Sound",1);
				Sound_ = "Sound";
			}
		}
		GUI.EndGroup ();
	}

	/// <summary>
	/// Setting Vs_bool starts the overlay slide; after three seconds the scene named "Level" plus
	/// the number loads, e.g. 2 gives "Level2".
	/// </summary>
	IEnumerator LoadLevel(int lvl) {
		Vs_bool = true;
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
		}
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Level"+lvl);
	}

	void ShowMap()
	{
		GUI.DrawTexture (new Rect (0, 0, Swidth, Sheight), map_);
		// Each of the five road groups has a 256-unit button and a 200-unit marker at its
		// top-left, with indices 0 to 4; only the group position differs.
		GUI.BeginGroup (new Rect (Swidth - 256, Sheight - 256, 256, 256));
		if ( GUI.Button(new Rect(0 , 0, 256, 256), "Jacob Road", Text_)) {
			// A road responds when the stored "Level" is at least its index or equals 5; a missing
			// key reads as 0.
			if(PlayerPrefs.GetInt("Level",0) >= 0 || PlayerPrefs.GetInt("Level",0) == 5)
			{
				level_num = 0;
				StartCoroutine(LoadLevel(0));
			}
		}	
		// Unlocked roads show the animated frame sprite_[index]; the others show the fixed first
		// frame.
		if(PlayerPrefs.GetInt("Level",0) >= 0 || PlayerPrefs.GetInt("Level",0) == 5)
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[index]);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[0]);
		}
		GUI.EndGroup ();
		GUI.BeginGroup (new Rect (Swidth - 456, Sheight - 356, 256, 256));
		if ( GUI.Button(new Rect(0 , 0, 256, 256), "Smith Road", Text_)) {
			if(PlayerPrefs.GetInt("Level",0) >= 1 || PlayerPrefs.GetInt("Level",0) == 5)
			{
				level_num = 1;
				StartCoroutine(LoadLevel(1));
			}
		}
		if(PlayerPrefs.GetInt("Level",0) >= 1 || PlayerPrefs.GetInt("Level",0) == 5)
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[index]);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[0]);
		}
		GUI.EndGroup ();
		GUI.BeginGroup (new Rect (Swidth - 756, Sheight - 256, 256, 256));
		if ( GUI.Button(new Rect(0 , 0, 256, 256), "Abbey Road", Text_)) {
			if(PlayerPrefs.GetInt("Level",0) >= 2 || PlayerPrefs.GetInt("Level",0) == 5)
			{
				level_num = 2;
				StartCoroutine(LoadLevel(2));
			}
		}
		if(PlayerPrefs.GetInt("Level",0) >= 2 || PlayerPrefs.GetInt("Level",0) == 5)
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[index]);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[0]);
		}
		GUI.EndGroup ();
		GUI.BeginGroup (new Rect (Swidth - 256, Sheight - 656, 256, 256));
		if ( GUI.Button(new Rect(0 , 0, 256, 256), "Pine Road", Text_)) {
			if(PlayerPrefs.GetInt("Level",0) >= 3 || PlayerPrefs.GetInt("Level",0) == 5)
			{
				level_num = 3;
				StartCoroutine(LoadLevel(3));
			}
		}
		if(PlayerPrefs.GetInt("Level",0) >= 3 || PlayerPrefs.GetInt("Level",0) == 5)
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[index]);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[0]);
		}
		GUI.EndGroup ();
		GUI.BeginGroup (new Rect (Swidth - 656, Sheight - 556, 256, 256));
		if ( GUI.Button(new Rect(0 , 0, 256, 256), "South Road", Text_)) {
			if(PlayerPrefs.GetInt("Level",0) >= 4 || PlayerPrefs.GetInt("Level",0) == 5)
			{
				level_num = 4;
				StartCoroutine(LoadLevel(4));
			}
		}
		if(PlayerPrefs.GetInt("Level",0) >= 4 || PlayerPrefs.GetInt("Level",0) == 5)
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[index]);
		}
		else
		{
			GUI.DrawTexture(new Rect(0,0,200,200),sprite_[0]);
		}
		GUI.EndGroup ();
	}

	public static void AutoResize(int screenWidth,int screenHeight)
	{
		// Ratios of real to design size, e.g. a 1920×1200 screen gives 1.5 on both axes; a
		// different aspect ratio stretches the GUI unevenly.
		Vector2 resizeRatio = new Vector2((float)Screen.width/screenWidth, (float)Screen.height/screenHeight);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1f));
	}
}
