/*
 * Runs the in-level HUD and wave progression for a timed level, using PlayerPrefs as the shared
 * store for the current score and wave number. Awake resets those keys. Update compares the score
 * against fixed thresholds to step through the waves, activating one wave-point object at a time
 * and restarting the countdown. OnGUI draws the timer, cash, pause, game-over and mission-complete
 * screens, and derives the countdown from Time.time. Reaching zero sets the static game-over flag,
 * and Start resets the static flags on every scene load.
 */
using UnityEngine;
using System;
public class GameGUI: MonoBehaviour {
	public	Texture2D cashBG;
	public	Texture2D texCash;
	public Texture2D texScope;
	public Texture2D Pauselogo;
	public	Texture2D timeBG;
	public Texture2D newavetexture;
	public Texture2D transparentBG;
	public Texture2D BG;
	public Texture2D pauseDB;
	public Texture2D GameOverDB;
	public Texture2D missioncompleteBG;
	public Texture2D texResume;
	public Texture2D texRestart;
	public Texture2D texMainMenu;
	public Texture2D texFire;
	public Texture2D texhint;
	/// <summary>
	/// istexthint starts true, so the hint texture shows from level start until texthintdisabled
	/// clears it.
	/// </summary>
	private bool istexFire=false,istexthint=true;
	/// <summary>
	/// These are static, so they keep their values across scene loads; Start resets both, and any
	/// other script can read them.
	/// </summary>
	public static bool isPause=false;
	public static bool isGameOver= false;
	/// <summary>
	/// Each ad flag lets its interstitial fire once per scene load; isdeathads is shared by game
	/// over and mission complete, so at most one of those two shows an ad.
	/// </summary>
	private bool ishyzpAds=true;
	private bool isleadAds=true;
	private bool isPauseAds=true;
	private bool isdeathads=true;
	private bool isNewWave=false;
	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	public GameObject wavePoint4;
	public GameObject wavePoint5;
	public GameObject wavePoint6;

	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;
	
	Rect rectFire;
	public GUISkin guiSkin;
	GunHanddle gunHanddle;
	int loop;
	float countDownSeconds;
	int displayMinutes;
	float displaySeconds;
	float guiTime;
	float startTime;
	float restSeconds;
	float roundedRestSeconds;
	float roundedRestSecond;
	/// <summary>
	/// pausedTime sums the seconds spent in the pause menu since the current wave began, and is
	/// added back to the remaining time.
	/// </summary>
	float waveStartTime,pauseStart,pausedTime;
	bool missionComplete;
	
	void Awake (){
		
	
		rectFire = new Rect (Screen.width - Screen.height * 0.237f, Screen.height -  Screen.height *0.9f  , Screen.height * 0.216f, Screen.height * 0.216f);
		gunHanddle = GetComponent<GunHanddle> ();
	// Wave and score are reset on every load, so a restart begins at wave 1 with zero cash.
	PlayerPrefs.SetInt ("WavePoints", 1);
		PlayerPrefs.Save ();
	
		PlayerPrefs.SetInt ("CurrentScore", 0);
		PlayerPrefs.Save ();
		startTime = Time.time;
		// If the Sound preference holds neither value, the listener's pause state is left
		// unchanged.
		if (PlayerPrefs.GetString ("Sound") == ("enabled")) {
			AudioListener.pause=false ;
		
		}
		if (PlayerPrefs.GetString ("Sound") == ("muted")) {
			AudioListener.pause=true ;
			
		}
	}
	void Start (){
		loop = 0;
		isPause = false;
		isGameOver = false;
		// The first wave gets 50 seconds; each later wave overwrites this when it starts.
		countDownSeconds = 50.0f;
		missionComplete = false;
	}
	
	void Update () {
	
		print ("getscore " + PlayerPrefs.GetInt ("CurrentScore") + "\n" + " wavepoint " + PlayerPrefs.GetInt ("WavePoints"));
		// These blocks run in order within one frame, so a large score jump can advance several
		// waves at once: a score of 40 on wave 1 moves to wave 2 here and then to wave 3 in the
		// next block.
		if (PlayerPrefs.GetInt ("CurrentScore") > 10 && PlayerPrefs.GetInt ("WavePoints") == 1) {
			isNewWave = true;
			waveStartTime = Time.time;
			pausedTime = 0.0f;
			countDownSeconds = 60.0f;

			wavePoint1.SetActive (false);
			wavePoint2.SetActive (true);
			wavePoint3.SetActive (false);
			wavePoint4.SetActive (false);
			wavePoint5.SetActive (false);
			wavePoint6.SetActive (false);
			// Incrementing WavePoints stops this block from matching again on later frames.
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		
		}
		if (PlayerPrefs.GetInt ("CurrentScore") > 35 && PlayerPrefs.GetInt ("WavePoints") == 2) {
			isNewWave=true;
			waveStartTime = Time.time;
			pausedTime = 0.0f;
			countDownSeconds = 70.0f;

			wavePoint1.SetActive (false);
			wavePoint2.SetActive (false);
			wavePoint3.SetActive (true);
			wavePoint4.SetActive (false);
			wavePoint5.SetActive (false);
			wavePoint6.SetActive (false);
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetInt ("CurrentScore") > 70 && PlayerPrefs.GetInt ("WavePoints") == 3) {
			isNewWave=true;
			waveStartTime = Time.time;
			pausedTime = 0.0f;
			countDownSeconds = 70.0f;
			wavePoint1.SetActive (false);
			wavePoint2.SetActive (false);
			wavePoint3.SetActive (false);
			wavePoint4.SetActive (true);
			wavePoint5.SetActive (false);
			wavePoint6.SetActive (false);
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetInt ("CurrentScore") > 120 && PlayerPrefs.GetInt ("WavePoints") == 4) {
			isNewWave=true;
			waveStartTime = Time.time;
			pausedTime = 0.0f;
			countDownSeconds = 80.0f;
			
			wavePoint1.SetActive (false);
			wavePoint2.SetActive (false);
			wavePoint3.SetActive (false);
			wavePoint4.SetActive (false);
			wavePoint5.SetActive (true);
			wavePoint6.SetActive (false);
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}
		if (PlayerPrefs.GetInt ("CurrentScore") > 180 && PlayerPrefs.GetInt ("WavePoints") == 5) {
			print ("wave5");
			isNewWave=true;
			waveStartTime = Time.time;
			pausedTime = 0.0f;
			countDownSeconds = 100.0f;
			
			wavePoint1.SetActive (false);
			wavePoint2.SetActive (false);
			wavePoint3.SetActive (false);
			wavePoint4.SetActive (false);
			wavePoint5.SetActive (false);
			wavePoint6.SetActive (true);
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}
		// The last threshold activates no wave point; it only raises missionComplete, which OnGUI
		// turns into the completion screen.
		if (PlayerPrefs.GetInt ("CurrentScore") > 255 && PlayerPrefs.GetInt ("WavePoints") == 6) {
			print ("wave6>>>>>>>>>>>>>>>>>");
			isNewWave=true;
			waveStartTime = Time.time;
			pausedTime = 0.0f;
			countDownSeconds = 120.0f;
			missionComplete=true;
			
						
			PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
			PlayerPrefs.Save ();
		}
		// TotalCash keeps the highest CurrentScore seen, but is written without a Save call here.
		if (PlayerPrefs.GetInt ("CurrentScore") > PlayerPrefs.GetInt ("TotalCash")) {
			PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("CurrentScore"));
		
		}
		
		
	}

	
	void OnGUI () {
		if(isNewWave)
		{
			GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.1f , Screen.width * 0.2f, Screen.height * 0.15f), newavetexture);
			// This Invoke is scheduled on every OnGUI pass while the banner shows; the first one
			// to fire clears the flag about 3 seconds after the wave started.
			Invoke("disabletexture",3);
		}
			
		if (GUI.Button(new Rect(Screen.width*0.9f,0f,Screen.width*0.09f,Screen.height*0.12f),Pauselogo,guiSkin.customStyles[0]))
		{
			isPause=true;
			audio.Pause();
		pauseStart = Time.time;
		}
		if(istexthint)
		{
			GUI.DrawTexture (new Rect (Screen.width*0.35f,Screen.width*0.08f , Screen.width*0.37f, Screen.height*0.1f), texhint);
			Invoke("texthintdisabled",3);}

		
			GUI.skin = guiSkin;
	GUI.DrawTexture (new Rect (Screen.width * 0.4f, 0f , Screen.width * 0.2f, Screen.height * 0.11f), timeBG);
				// Formats the countdown as two-digit minutes and seconds, for example 1 minute 5
				// seconds becomes 01:05.
				GUI.Label (new Rect (Screen.width * 0.49f, Screen.height * 0.01f, Screen.width * 0.12f, Screen.height * 0.1f), String.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles [2]);
		GUI.DrawTexture (new Rect (Screen.width * 0.01f, 0f , Screen.width * 0.12f, Screen.height * 0.1f), cashBG);
			GUI.Label (new Rect (Screen.width * 0.044f, Screen.height * 0.03f, Screen.width * 0.08f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt ("CurrentScore"), guiSkin.customStyles [2]);

		if (!isPause && !isGameOver) {
			GUI.DrawTexture (new Rect (Screen.width*0.85f, Screen.height*0.6f , Screen.width *0.12f, Screen.width*0.12f), texFire);
			// Escape only pauses while neither paused nor game over, so it cannot re-stamp
			// pauseStart during a pause.
			if (Input.GetKey (KeyCode.Escape)) {
				isPause=true;
				audio.Pause();
				pauseStart = Time.time;
			}
		}
		if (isPause) {
			// The interstitial is shown on the first pause only; later pauses in the same scene
			// skip it.
			if(isPauseAds)
			{
				AdsManager.ShowAdmobInterstitial();
				isPauseAds=false;
			}
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f , Screen.width * 1f, Screen.height *1f), transparentBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, 0f ,Screen.width*0.5f, Screen.height*0.99f), pauseDB);
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height*0.42f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [3])) {
				print ("resum");
				isPause = false;
				audio.Play();
				// Adds the length of this pause to the running total: paused at 30 s and resumed
				// at 38 s adds 8 seconds.
				pausedTime=Time.time-pauseStart+pausedTime;
			}
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height*0.6f , Screen.width * 0.25f, Screen.height * 0.15f),string.Empty, guiSkin.customStyles [4] )) {
				print ("Restart");
				// The static flag is cleared before reloading, and Start clears it again on the
				// new load.
				isPause = false;
				Application.LoadLevel (Application.loadedLevel);
				}
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height*0.77f, Screen.width * 0.25f, Screen.height * 0.15f),string.Empty, guiSkin.customStyles [5])) {
				print ("mainu");
				isPause = false;
				Application.LoadLevel (0);
				}
		}
		if (isGameOver) {
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f , Screen.width * 1f, Screen.height *1f), transparentBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, 0f ,Screen.width*0.5f, Screen.height*0.99f), GameOverDB);
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height*0.47f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[4])) {
				isGameOver=false;
				Application.LoadLevel (Application.loadedLevel);
				
			}
			if (GUI.Button (new Rect (Screen.width * 0.42f, Screen.height*0.7f, Screen.width * 0.25f, Screen.height * 0.15f),string.Empty, guiSkin.customStyles[5])) {
				isGameOver=false;
				Application.LoadLevel (0);
			}
			// Because isdeathads is shared, an ad already shown on mission complete suppresses
			// this one.
			if(isdeathads){
				AdsManager.ShowAdmobInterstitial();
				isdeathads=false;
			}
		}
		
		if (missionComplete) {
			// Audio is paused and the timer zeroed on every pass while this screen is up.
			audio.Pause();
			displaySeconds= 0.0f;
			displayMinutes=0;
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f , Screen.width * 1f, Screen.height *1f), transparentBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.27f, 0f ,Screen.width*0.5f, Screen.height*0.99f), missioncompleteBG);
			if (GUI.Button (new Rect (Screen.width * 0.54f, Screen.height*0.75f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[6])) {
				
				missionComplete = false;

				
				// Loads scene index 2, while the other button returns to scene 0.
				Application.LoadLevel (2);
			}
			if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height*0.75f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[5])) {
				missionComplete=false;
				Application.LoadLevel (0);
			}
			if(isdeathads){
				AdsManager.ShowAdmobInterstitial();
				isdeathads=false;
			}
		} 


		// On wave 1 the timer counts from level start; from wave 2 on it counts from the current
		// wave's start. Otherwise guiTime keeps its last value.
		if (PlayerPrefs.GetInt ("CurrentScore") < 15 && PlayerPrefs.GetInt ("WavePoints") == 1) {
				guiTime = Time.time - startTime;

			} else if (PlayerPrefs.GetInt ("CurrentScore") > 10 && PlayerPrefs.GetInt ("WavePoints") > 1) {
				guiTime = Time.time - waveStartTime;
				
			}
			


		// Example: a 60 s wave, 25 s elapsed and 5 s paused leave 40 s; CeilToInt rounds 40.3 up
		// to 41, shown as 00:41.
		restSeconds = countDownSeconds -guiTime+pausedTime;
		roundedRestSeconds = Mathf.CeilToInt (restSeconds);
		// While paused the display freezes, because Time.time keeps advancing and the pause length
		// is only added back on resume.
		if (roundedRestSeconds > 0 && !isPause) {
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = (int)(roundedRestSeconds / 60);
		} else if (roundedRestSeconds == 0 && !isPause ) { 
			isGameOver=true;
			audio.Pause();
			displaySeconds= 0.0f;
			displayMinutes=0;
		} 
		
		// TotalScore keeps the best CurrentScore and is saved at once.
		if(PlayerPrefs.GetInt("TotalScore") < PlayerPrefs.GetInt("CurrentScore"))
		{
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("CurrentScore"));
			
			PlayerPrefs.Save();
		}
		
	}
	/// <summary>
	/// disabletexture and texthintdisabled are called only through Invoke and end the timed display
	/// of the wave banner and the hint.
	/// </summary>
	void disabletexture()
	{
		isNewWave = false;
	}
	void texthintdisabled()
	{
		istexthint = false;
	}
}
