/*
 * Runs a menu flow drawn with the immediate-mode GUI: a splash with a timed loading bar, a main
 * menu, a help screen, a quit dialog, a map picker and a weapon picker that loads a gameplay
 * scene. Start loads every texture from Resources and lays out rectangles against an 800x480
 * reference through GetWidth and GetHeight. OnGUI picks one screen per pass from a chain of
 * boolean flags, and the buttons on each screen move between screens only by setting or clearing
 * those flags. Progress, unlocks, the chosen map and the chosen gun are kept in PlayerPrefs, which
 * both pickers read back.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

/// <summary>
/// The component's audio property is used for clicks and music throughout, so this attribute makes
/// Unity add an AudioSource whenever the script is attached.
/// </summary>
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class live_manue : MonoBehaviour
{
	public GUIStyle playStyle;
	public GUIStyle moreStyle;
	public GUIStyle soundon;
	public GUIStyle soundoff;
	public GUIStyle backStyle;
	public GUIStyle sharebtn;
	public Texture2D title;
	public Texture2D bg;
	public Texture2D mapbg;
	public Texture2D weaponbg;
	public Texture2D name1;
	public Texture2D aboutUs;
	public Texture2D dialogframe;	
	public GUIStyle yes;
	public GUIStyle no;
	public GUIStyle help;
	public Rect playPos;
	/// <summary>
	/// Chooses which of the two sound buttons showgui draws; the click handlers flip it and also
	/// stop or restart the AudioSource.
	/// </summary>
	public bool IsSound = true;
	/// <summary>
	/// Screen flags read by OnGUI in the order Isdialog, helpdialog, levelshow, Isweaponshow, so an
	/// earlier flag that is true hides every later one.
	/// </summary>
	public bool  Isdialog = false;
	public bool helpdialog ;
	public bool levelshow;
	public bool Isweaponshow;
	public Rect morePos;
	public Rect titlePos;
	public Rect namePos;
	public Rect helpose;
	public Rect soundpos;
	public Rect sharepos;
	public Rect aboutCPos;
	public Rect backPos;
	public AudioClip onbuttonclick;
	[NonSerialized]
	public static bool showtitle = true;
	[NonSerialized]
	public static bool isMenuAds = true;
	private bool loadbar = false;
	/// <summary>
	/// Rises with Time.time in Update and is clamped to 0..1 wherever it is drawn or compared.
	/// </summary>
	public float progress=0;
	public Vector2 pos;
	public Vector2 size;		
	
	public Texture2D progressBarEmpty;
	public Texture2D loadingtexture;
	public Texture2D dalarsign;	
	public Texture2D progressBarFull;
	
	private float w;
    private float h;
	
	public int counter;
	private AsyncOperation @async;
	public Rect levelFramePos;
	public Rect backPos1;
	private bool isLoadingLevel;
	public GUIStyle buttonStyle;
	public GUIStyle backStyle1;
	public GUIStyle map1;
	public GUIStyle map22;
	public Texture2D map2;
	public Texture2D maplock;
	public GUIStyle shotgun;
	public Texture2D sniper;
	public GUIStyle snipergun;
	public GUIStyle level5Texture;
	public GUIStyle level6Texture;
	public Texture2D levelFrame;
	public Texture LevelLockedTexture;
	public Rect map1rect;
	public Rect map2rect;
	public Rect map22rect;
	public Rect shotgunrect;
	public Rect sniperrect;
	public GUISkin guiSkin;
		
    public virtual void Start()
    {
		// Lets weaponshow show its interstitial on the first weapon screen reached after this
		// point.
		isads = true;
		audio.volume = 0.5f;		
		AdsManager.ShowBanner();
		
		AdsManager.ShowAdmobInterstitial();
		showtitle = false;
        loadbar = true;		
		// Screen size is read once here, so pos and size do not follow a later change in
		// resolution.
		w= Screen.width;
        h = Screen.height;
        pos = new Vector2(w * 0.30f, h * 0.85f); // 300,410
        size = new Vector2(w * 0.35f, h * 0.03f); // 290,40
		
		// Hover and active share one texture in most styles below; Resources.Load returns null for
		// a path that is missing, and the as cast also gives null for an asset that is not a
		// Texture2D.
		playStyle.normal.background = Resources.Load("MainMenu/menu_Play_N") as Texture2D;
		playStyle.hover.background = Resources.Load("MainMenu/menu_Play_H") as Texture2D;	
		playStyle.active.background = Resources.Load("MainMenu/menu_Play_H") as Texture2D;	
		
		bg = Resources.Load("MainMenu/menu_bg") as Texture2D;
		mapbg = Resources.Load("LevelsMenu/mapsBG") as Texture2D;
		weaponbg = Resources.Load("LevelsMenu/weaponsBG") as Texture2D;
		
		name1 = Resources.Load("MainMenu/name") as Texture2D;
		
		sharebtn.normal.background    = Resources.Load("MainMenu/Share_off") as Texture2D;
        sharebtn.hover.background     = Resources.Load("MainMenu/Share_on") as Texture2D;
        sharebtn.active.background    = Resources.Load("MainMenu/Share_on") as Texture2D;
		
		dialogframe = Resources.Load("dialog_frame") as Texture2D;	
		
		aboutUs = Resources.Load("Help") as Texture2D;
		title = Resources.Load("Loading") as Texture2D;	
		
		
		yes.normal.background = Resources.Load("Yes_OFF")as Texture2D;
        yes.hover.background = Resources.Load("Yes_ON")as Texture2D;
        yes.active.background = Resources.Load("Yes_ON")as Texture2D;
		
		no.normal.background = Resources.Load("No_OFF")as Texture2D;
        no.hover.background = Resources.Load("No_ON")as Texture2D;
        no.active.background = Resources.Load("No_ON")as Texture2D;

		moreStyle.normal.background    = Resources.Load("MainMenu/more-games_off") as Texture2D;
        moreStyle.hover.background     = Resources.Load("MainMenu/more-games_on") as Texture2D;
        moreStyle.active.background    = Resources.Load("MainMenu/more-games_on") as Texture2D;
		
		soundon.normal.background    = Resources.Load("MainMenu/music_on") as Texture2D;
        soundon.hover.background     = Resources.Load("MainMenu/music_on") as Texture2D;
        soundon.active.background    = Resources.Load("MainMenu/music_on") as Texture2D;
		
		soundoff.normal.background    = Resources.Load("MainMenu/music_off") as Texture2D;
        soundoff.hover.background     = Resources.Load("MainMenu/music_off") as Texture2D;
        soundoff.active.background    = Resources.Load("MainMenu/music_off") as Texture2D;

		help.normal.background        = Resources.Load("MainMenu/menu_Help_N") as Texture2D;
        help.hover.background         = Resources.Load("MainMenu/menu_Help_H") as Texture2D;
        help.active.background        = Resources.Load("MainMenu/menu_Help_H") as Texture2D;
		
		backStyle.normal.background        = Resources.Load("back") as Texture2D;
        backStyle.hover.background         = Resources.Load("back-on") as Texture2D;
        backStyle.active.background        = Resources.Load("back-on") as Texture2D;
		
		
		
		
		
		dalarsign = Resources.Load("cash")as Texture2D;	
		
		
		// Every rectangle is given in 800x480 reference units and scaled to the current screen, so
		// these numbers can be edited as if the screen were 800x480.
		playPos = new Rect(GetWidth(570),GetHeight(117),GetWidth(200),GetHeight(80));
		morePos = new Rect(GetWidth(570),GetHeight(240),GetWidth(180),GetHeight(80));
		
		titlePos = new Rect(0,0,GetWidth(800),GetHeight(480));
		namePos = new Rect(GetWidth(20),GetHeight(35),GetWidth(350),GetHeight(100));	
		
		helpose = new Rect(GetWidth(580),GetHeight(350),GetWidth(160),GetHeight(80));
		soundpos = new Rect(GetWidth(100),GetHeight(10),GetWidth(90),GetHeight(90));
		sharepos = new Rect(GetWidth(10),GetHeight(10),GetWidth(90),GetHeight(90));
		
		
		aboutCPos = new Rect(0,0,GetWidth(800),GetHeight(480));	
		
		backPos = new Rect(GetWidth(0),GetHeight(270),GetWidth(80),GetHeight(50));		
		map1rect = new Rect(GetWidth(0),GetHeight(270),GetWidth(80),GetHeight(30));		
		map2rect = new Rect(GetWidth(0),GetHeight(270),GetWidth(80),GetHeight(30));		
		map22rect = new Rect(GetWidth(0),GetHeight(270),GetWidth(80),GetHeight(30));		
		shotgunrect = new Rect(GetWidth(0),GetHeight(270),GetWidth(80),GetHeight(50));		
		sniperrect = new Rect(GetWidth(0),GetHeight(270),GetWidth(80),GetHeight(50));		
		
		
		
		
		// Used by createLevelItem as the background of the padlock button it draws over locked
		// levels.
		LevelLockedTexture =Resources.Load("LevelsMenu/lock")as Texture;
		
		levelFramePos = new Rect(0,0,GetWidth(800),GetHeight(480));
		levelFrame =Resources.Load("LevelsMenu/level screen")as Texture2D;
		backPos1 = new Rect(GetWidth(0),GetHeight(10),GetWidth(90),GetHeight(90));
		backStyle1.normal.background        = Resources.Load("back") as Texture2D;
        backStyle1.hover.background         = Resources.Load("back-on") as Texture2D;
        backStyle1.active.background        = Resources.Load("back-on") as Texture2D;
		
		
		map1.normal.background        = Resources.Load("LevelsMenu/mapUrban") as Texture2D;
        map1.hover.background         = Resources.Load("LevelsMenu/mapUrbanFocus") as Texture2D;
        map1.active.background        = Resources.Load("LevelsMenu/mapUrbanFocus") as Texture2D;
		
		
		
		map22.normal.background        = Resources.Load("LevelsMenu/jungle") as Texture2D;
        map22.hover.background         = Resources.Load("LevelsMenu/jungle_hov") as Texture2D;
        map22.active.background        = Resources.Load("LevelsMenu/jungle_hov") as Texture2D;

		map2 = Resources.Load("LevelsMenu/desert") as Texture2D;
		maplock = Resources.Load("LevelsMenu/snowlock") as Texture2D;
		
		shotgun.normal.background        = Resources.Load("LevelsMenu/gunM40A3") as Texture2D;
        shotgun.hover.background         = Resources.Load("LevelsMenu/gunM40A3Focus") as Texture2D;
        shotgun.active.background        = Resources.Load("LevelsMenu/gunM40A3Focus") as Texture2D;
		
		sniper = Resources.Load("LevelsMenu/870mcs") as Texture2D;
		
		snipergun.normal.background        = Resources.Load("LevelsMenu/m40a3") as Texture2D;
        snipergun.hover.background         = Resources.Load("LevelsMenu/m40a3_press") as Texture2D;
        snipergun.active.background        = Resources.Load("LevelsMenu/m40a3_press") as Texture2D;
		
		
		level5Texture.normal.background        = Resources.Load("LevelsMenu/Level 5") as Texture2D;
        level5Texture.hover.background         = Resources.Load("LevelsMenu/Level 5") as Texture2D;
        level5Texture.active.background        = Resources.Load("LevelsMenu/Level 5") as Texture2D;
		
		
		level6Texture.normal.background        = Resources.Load("LevelsMenu/Level 6") as Texture2D;
        level6Texture.hover.background         = Resources.Load("LevelsMenu/Level 6") as Texture2D;
        level6Texture.active.background        = Resources.Load("LevelsMenu/Level 6") as Texture2D;
		
		
		
		
		
		
		
		
		
		// createLevelItem treats a stored 0, which is also what GetInt returns for a missing key,
		// as locked, so writing 1 here keeps level 1 open.
		PlayerPrefs.SetInt("LockedLevel1",1);
        PlayerPrefs.Save();
		
    }

    // Update is called once per frame
    public virtual void Update()
    {
 		// Reaches 1 once Time.time passes about 11.1 seconds (1 / 0.09); loadingbar clamps
 		// anything above that.
 		progress = Time.time  * 0.09f;
		// Only raises the quit dialog; because OnGUI checks Isdialog second, the dialog covers
		// every screen except the splash.
		if(Input.GetKeyDown(KeyCode.Escape))
		Isdialog=true;
    }

    //Each frame GUI is called , where we will design UI
    public virtual void OnGUI()
    {
		
		// Set on each pass so that the label style guiSkin.customStyles[2] used on the map and
		// weapon screens comes from this skin.
		GUI.skin=guiSkin;
		
		if (showtitle)
		{
			showTitle();
			
			loadingbar();
		}
		
		
		else if (Isdialog == true)
		{
			// The underlying screen flags stay set while the dialog is open, so choosing No
			// returns to the screen that was showing before.
			quitdialog();
		}
		else if(helpdialog==true)
		{
			showAboutWindow();
		}
		else if(levelshow==true)
		{
			MapMenu();
		}
		else if(Isweaponshow==true)
		{
			weaponshow();
		}
		
		else
		{
			showgui();
			// Resetting here means the weapon screen's interstitial shows again after any visit to
			// the main menu; moving between the map and weapon screens does not reset it.
			isads=true;
		}	
    }
	
	
	
	
	
	
	
	
	
	

	
	/// <summary>
	/// Draws the main menu; Play opens the map picker through levelshow, and Help opens the help
	/// screen through helpdialog.
	/// </summary>
	public virtual void showgui(){
		GUI.DrawTexture(titlePos,bg);
		
		if(GUI.Button(playPos,"",playStyle))
		{
			levelshow=true;	
			audio.PlayOneShot(onbuttonclick);
		}
		
		if(GUI.Button(sharepos,"",sharebtn))
		{
			SocialNetworks.ShareURL("Duck Season","https://play.google.com/store/apps/details?id=com.example.duckseason");
		}
		
		if(GUI.Button(helpose,"",help))
		{
			helpdialog=true;
			audio.PlayOneShot(onbuttonclick);
		}
		
		if(GUI.Button(morePos,"",moreStyle))
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		
		
		// When Mute is clicked, IsSound turns false at once, so the block below also runs in the
		// same pass and draws the other button.
		if(IsSound)
		{
			if(GUI.Button(soundpos,"",soundon))
			{
				IsSound =false;
				audio.Stop();
				// The choice is saved under the key "Sound" as either "muted" or "enabled".
				PlayerPrefs.SetString("Sound","muted");
				PlayerPrefs.Save();
			}
		}
		
		if(!IsSound)
		{
			if(GUI.Button(soundpos,"",soundoff))
			{
				IsSound=true;
				audio.Play();
				audio.PlayOneShot(onbuttonclick);
				PlayerPrefs.SetString("Sound","enabled");
				PlayerPrefs.Save();
				
			}
		}
		
		
		
	}

	

	// Quit dialog
	public virtual void quitdialog()  {
	
		// The menu background is drawn again under the dialog frame, because OnGUI draws only one
		// screen per pass.
		GUI.DrawTexture(titlePos,bg);
		GUI.DrawTexture(new Rect(GetWidth(200),GetHeight(0),GetWidth(380),GetHeight(490)),dialogframe);
		
		// Yes button
		if(GUI.Button(new Rect(GetWidth(305),GetHeight(250),GetWidth(200),GetHeight(90)),"",yes))
		{
			Application.Quit();
			audio.PlayOneShot(onbuttonclick);
		}
		
		
		
		// No button
		if(GUI.Button(new Rect(GetWidth(305),GetHeight(350),GetWidth(200),GetHeight(90)),"",no))
		{
			Isdialog = false;
			audio.PlayOneShot(onbuttonclick);
		}
		
	}
	
	
	//get the height 
	public virtual int GetHeight(float value)
	{
		// Turns a reference height out of 480 into pixels through a percentage: on a 1080-pixel
		// screen, 240 gives 50 percent and then 540.
		var percentValue = (value*100/480);
		return UnityBuiltins.parseInt(Screen.height*percentValue/100);
	}
	//get the width
	public virtual int GetWidth(float value)
	{
		// The same scaling against an 800-wide reference: on a 1920-pixel screen, 200 gives 25
		// percent and then 480.
		var percentValue = (value*100/800);
		return UnityBuiltins.parseInt(Screen.width*percentValue/100);
	}
	
	/// <summary>
	/// Draws the map picker; unlike the menus built in Start, most rectangles here are fractions of
	/// Screen.width and Screen.height and are computed on every pass.
	/// </summary>
	public virtual void MapMenu()
	{
		GUI.DrawTexture(titlePos,mapbg);
		GUI.DrawTexture(new Rect(Screen.width*0.8f,Screen.height*0,Screen.width*0.1f,Screen.height*0.125f),dalarsign);
		// Shows the current TotalScore next to the cash icon, read fresh from PlayerPrefs on every
		// pass.
		GUI.Label(new Rect(Screen.width*0.9f,Screen.height*0.05f,Screen.width*0.1f,Screen.height*0.05f),"$ "+PlayerPrefs.GetInt("TotalScore"),guiSkin.customStyles[2]);
		
		if(GUI.Button(backPos1,"",backStyle1))
		{
			levelshow=false;	
			audio.PlayOneShot(onbuttonclick);
		}
		
		///Map1
		if(GUI.Button(new Rect(Screen.width*0.014f,Screen.height*0.29f,Screen.width*0.35f,Screen.height*0.5f),"",map1))
		{
		// The chosen map is saved as "scen1" or "scen2", which weaponshow then maps to scene index
		// 1 or 2.
		PlayerPrefs.SetString("environment","scen1");
		PlayerPrefs.Save();
		Isweaponshow = true;
		levelshow=false;
			
		}
		
		// Runs with no click: as soon as TotalScore reaches 200, 200 is taken once and the flag
		// stops a second charge, so a score of 250 drops to 50 and the second map opens.
		if(PlayerPrefs.GetInt("TotalScore")>= 200 && PlayerPrefs.GetString("mappepurchesed") != "true")
		{
			print("mappurchased.......");
			PlayerPrefs.SetString("locked","true");
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") - 200);
			PlayerPrefs.SetString("mappepurchesed","true");
			PlayerPrefs.Save();
		}
		
		
		///Map2
		if(PlayerPrefs.GetString("locked")=="true")
		{
			
			// A "locked" value of "true" is what makes this map clickable; otherwise only the snow
			// lock image is drawn in its place.
			if(GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.29f,Screen.width*0.35f,Screen.height*0.5f),"",map22))
			{
			PlayerPrefs.SetString("environment","scen2");
			PlayerPrefs.Save();
			Isweaponshow = true;
			levelshow=false;	
				
			}
		}
		else
		
			GUI.DrawTexture(new Rect(Screen.width*0.33f,Screen.height*0.29f,Screen.width*0.35f,Screen.height*0.5f),maplock);
		
		
		// The third map is drawn only as an image and has no button.
		GUI.DrawTexture(new Rect(Screen.width*0.65f,Screen.height*0.29f,Screen.width*0.35f,Screen.height*0.5f),map2);			
		
	}
	
	
	
	/// <summary>
	/// Initialised to true here and again in Start; cleared after one interstitial so the ad is not
	/// requested on every GUI pass.
	/// </summary>
	private bool isads = true;
	
	public virtual void weaponshow()
	{
		
		if(isads)
			{
				AdsManager.ShowAdmobInterstitial();
				isads=false;
			}
		
		// Draws the weapon picker; Back returns to the map picker by setting levelshow again.
		GUI.DrawTexture(titlePos,weaponbg);
		GUI.DrawTexture(new Rect(Screen.width*0.8f,Screen.height*0,Screen.width*0.1f,Screen.height*0.125f),dalarsign);
		GUI.Label(new Rect(Screen.width*0.9f,Screen.height*0.05f,Screen.width*0.1f,Screen.height*0.05f),"$ "+PlayerPrefs.GetInt("TotalScore"),guiSkin.customStyles[2]);
		if(GUI.Button(backPos1,"",backStyle1))
		{
			levelshow=true;
			Isweaponshow = false;
		}
		
				
		if(GUI.Button(new Rect(Screen.width*0.06f,Screen.height*0.29f,Screen.width*0.45f,Screen.height*0.6f),"",shotgun))
		{
			PlayerPrefs.SetString("gun","shotgun");
			
			// If "environment" holds neither "scen1" nor "scen2", clicking the gun saves the
			// choice but loads no scene.
			if(PlayerPrefs.GetString("environment")=="scen1")
			{
				StartCoroutine(Load());
				
				Application.LoadLevel(1);
			}
			
			if(PlayerPrefs.GetString("environment")=="scen2")
			{
				StartCoroutine(Load());
				
				Application.LoadLevel(2);
			}
			
		}
	
	
		// Works like the map unlock: once TotalScore reaches 300, 300 is taken a single time and
		// "sniper" is set, so 320 drops to 20.
		if(PlayerPrefs.GetInt("TotalScore")>= 300 && PlayerPrefs.GetString("sniperpurchased") != "true")
		{
			print("sniperpurchased.......");
			PlayerPrefs.SetString("sniper","true");
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore") - 300);
			PlayerPrefs.SetString("sniperpurchased","true");
			PlayerPrefs.Save();
		}
		
		// Until "sniper" is "true", a plain texture is drawn in place of the button, so nothing
		// can be clicked there.
		if(PlayerPrefs.GetString("sniper")=="true")
		{
			if(GUI.Button(new Rect(Screen.width*0.54f,Screen.height*0.29f,Screen.width*0.45f,Screen.height*0.6f),"",snipergun))
			{
				PlayerPrefs.SetString("gun","sniper");
				
				if(PlayerPrefs.GetString("environment")=="scen1")
				{
					StartCoroutine(Load());
				
				Application.LoadLevel(1);
				}
				
				if(PlayerPrefs.GetString("environment")=="scen2")
				{
					StartCoroutine(Load());
				
				Application.LoadLevel(2);
				}
				
			}
		}
		else
			GUI.DrawTexture(new Rect(Screen.width*0.54f,Screen.height*0.29f,Screen.width*0.45f,Screen.height*0.6f),sniper);
		
				
		
	}
	
	
	/// <summary>
	/// Draws one level button at pixel coordinates; a level counts as locked while its
	/// "LockedLevel" + level key reads 0.
	/// </summary>
	public virtual void createLevelItem(int level,float x,float y,float w,float h,GUIStyle lvltextur) {
		
		bool ischecked ;
		if (PlayerPrefs.GetInt("LockedLevel" + level) == 0)
			ischecked = true;
		else
			ischecked = false;
		var rect = new Rect(x, y, w, h);
		
		
		// The button is drawn in both cases, but clicking it loads the scene whose build index
		// equals the level number only when the level is unlocked.
		if (GUI.Button(rect, "",lvltextur) && !ischecked) {
			audio.PlayOneShot(onbuttonclick);
			isLoadingLevel = true;
			Application.LoadLevel(level);
			
		}
		
		if (ischecked)
		{
			
			buttonStyle.normal.background = LevelLockedTexture as Texture2D;
			
			// For a locked level a padlock button is drawn over it, offset 38 by 10 reference
			// units from its corner; a click on the padlock does nothing.
			if(GUI.Button(new Rect(x+GetWidth(38), y + GetHeight(10), GetWidth(40), GetHeight(60)), "",
				buttonStyle))
				{
					
				}
			
		}
	}
	
	
	
	//Show loading progress while the title screen is up
	public virtual void loadingbar(){
		GUI.DrawTexture(new Rect(GetWidth(290),GetHeight(430),GetWidth(200), GetHeight(40)), loadingtexture);
		// The filled width is size.x times the clamped progress, so at progress 0.5 half the bar
		// is drawn; the last argument keeps the texture at the full bar's aspect ratio.
		GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull, ScaleMode.ScaleAndCrop, false, (size.x / size.y));
		print("prograssbar..." + Mathf.Clamp01(progress));
		
		// Once the clamped value reaches exactly 1, OnGUI stops drawing the splash from the next
		// pass on.
		if (Mathf.Clamp01(progress) == 1)
			showtitle = false;
		
	}
	
	public virtual void loadDisplayAd(){
		
	}
	
	// Show the activity indicator while a level loads
	public virtual IEnumerator Load()
	{
	   // Shows the large Android activity indicator; the yield returns control to Unity after
	   // starting it.
	   Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		
	}
	
	// Show help screen
	public virtual void showAboutWindow()  {
		
		// The help image covers the full 800x480 reference area, and its Back button only clears
		// helpdialog, which returns OnGUI to the main menu.
		GUI.DrawTexture(aboutCPos,aboutUs);
		
		    if (GUI.Button(backPos,"",backStyle))
			{
				helpdialog = false;
				audio.PlayOneShot(onbuttonclick);
			}
	}
	
	//Show Splash
	public virtual void showTitle()  {
		GUI.DrawTexture(aboutCPos,title);
	}
	
	public virtual void Main()  {
	}
}
