/*
 * Runs the in-level HUD and the wave progression of a timed shooting level, keeping the score,
 * wave and best-score values in PlayerPrefs. Update reads CurrentScore and steps the WavePoints
 * counter through six score thresholds. At each step it switches which wave-point object is
 * active, restarts the wave clock and sets a new countdown. OnGUI draws the timer, cash, hint and
 * new-wave banner, works out the remaining time from countDownSeconds, waveStartTime and
 * pausedTime, and shows the pause, game-over and mission-complete panels, whose buttons reload
 * this scene or scene 0. Awake must run first so the counters start at wave 1 and a score of 0 on
 * every load.
 */
using UnityEngine;

public class GameGUI1 : MonoBehaviour
{

    public Texture2D cashBG, texCash, texScope, Pauselogo, timeBG, newavetexture, transparentBG, BG, pauseDB, GameOverDB, missioncompleteBG, texResume, texRestart, texMainMenu, texFire, texhint;
    /// <summary>
    /// Each flag starts true on every scene load, and istexthint, isPauseAds and isdeathads are
    /// only ever cleared in this class, so the hint and each interstitial appear at most once per
    /// load.
    /// </summary>
    bool istexthint = true, ishyzpAds = true, isleadAds = true, isPauseAds = true,  isdeathads = true;
    private bool istexFire;
    /// <summary>
    /// These are static, so their values outlive a scene reload; Start clears both so a restart
    /// does not open on the previous pause or game-over panel.
    /// </summary>
    public static bool isPause, isGameOver;
    bool isNewWave;
    public GameObject wavePoint1, wavePoint2, wavePoint3, wavePoint4, wavePoint5, wavePoint6;
   public GameObject[] enemyArrayWave4, enemyArrayWave5, enemyArrayWave6;
    Rect rectFire;
    public GUISkin guiSkin;
    private GunHanddle gunHanddle;
    private int loop;
    /// <summary>
    /// Seconds allowed for the current wave; each wave transition in Update replaces it, from 50
    /// for wave 1 up to 140 at the last threshold.
    /// </summary>
    private float countDownSeconds = 50.0f;
    int displayMinutes;
    float displaySeconds;
    /// <summary>
    /// pausedTime adds up the length of every pause in the current wave and is added back in OnGUI,
    /// so paused time does not drain the countdown; each wave transition resets it to 0.
    /// </summary>
    float guiTime, startTime, restSeconds, roundedRestSeconds, roundedRestSecond, waveStartTime, pauseStart, pausedTime;
    bool missionComplete;
  
    void Awake()
    {



        // Square fire-button area sized from screen height alone, e.g. on a 1920x1080 screen it is
        // about 233 pixels wide, with its left edge at x of about 1664 and its top at y 108.
        rectFire = new Rect(Screen.width - Screen.height * 0.237f, Screen.height - Screen.height * 0.9f, Screen.height * 0.216f, Screen.height * 0.216f);
        gunHanddle = GetComponent<GunHanddle>();
        // Resetting WavePoints to 1 and CurrentScore to 0 here is what makes the restart buttons
        // begin the level again from wave 1 with no cash.
        PlayerPrefs.SetInt("WavePoints", 1);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("CurrentScore", 0);
        PlayerPrefs.Save();
        startTime = Time.time;
        // Only the exact values "enabled" and "muted" change the listener; any other stored value
        // leaves AudioListener.pause as it was.
        if (PlayerPrefs.GetString("Sound") == "enabled")
        {
            AudioListener.pause = false;

           
        }
        if (PlayerPrefs.GetString("Sound") == "muted")
        {
            AudioListener.pause = true;
        }



    }
    void Start()
    {
        loop = 0;
        isPause = false; //make sure isPause is false
        isGameOver = false;
      
        countDownSeconds = 50.0f;
        missionComplete = false;
    }

    void Update()
    {

        print("getscore " + PlayerPrefs.GetInt("CurrentScore") + "\n wavepoint " + PlayerPrefs.GetInt("WavePoints"));

        // Each block fires once, because it needs WavePoints to equal its own step and then
        // increments it. The blocks run in order within one frame, so a score of 60 reached while
        // WavePoints is 1 passes the first block (WavePoints becomes 2) and then the second in the
        // same Update.
        if (PlayerPrefs.GetInt("CurrentScore") > 15 && PlayerPrefs.GetInt("WavePoints") == 1)
        {
            isNewWave = true;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 65.0f;
            wavePoint1.SetActive(false);
            wavePoint2.SetActive(true);
            wavePoint3.SetActive(false);
            wavePoint4.SetActive(false);
            wavePoint5.SetActive(false);
            wavePoint6.SetActive(false);
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
          
        }
        if (PlayerPrefs.GetInt("CurrentScore") > 50 && PlayerPrefs.GetInt("WavePoints") == 2)
        {
            isNewWave = true;
            waveStartTime = Time.time;
                    pausedTime = 0;
            countDownSeconds = 80.0f;
            wavePoint1.SetActive(false);
            wavePoint2.SetActive(false);
            wavePoint3.SetActive(true);
            wavePoint4.SetActive(false);
            wavePoint5.SetActive(false);
            wavePoint6.SetActive(false);
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetInt("CurrentScore") > 100 && PlayerPrefs.GetInt("WavePoints") == 3)
        {
            isNewWave = true;
            waveStartTime = Time.time;
                    pausedTime = 0;
            countDownSeconds = 80.0f;
            wavePoint1.SetActive(false);
            wavePoint2.SetActive(false);
            wavePoint3.SetActive(false);
            wavePoint4.SetActive(true);
            wavePoint5.SetActive(false);
            wavePoint6.SetActive(false);
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetInt("CurrentScore") > 165 && PlayerPrefs.GetInt("WavePoints") == 4)
        {
            isNewWave = true;
            waveStartTime = Time.time;
                    pausedTime = 0;
            countDownSeconds = 90.0f;
            wavePoint1.SetActive(false);
            wavePoint2.SetActive(false);
            wavePoint3.SetActive(false);
            wavePoint4.SetActive(false);
            wavePoint5.SetActive(true);
            wavePoint6.SetActive(false);
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetInt("CurrentScore") > 245 && PlayerPrefs.GetInt("WavePoints") == 5)
        {
            print("wave5");
            isNewWave = true;
            waveStartTime = Time.time;
                    pausedTime = 0;
            countDownSeconds = 110.0f;
            wavePoint1.SetActive(false);
            wavePoint2.SetActive(false);
            wavePoint3.SetActive(false);
            wavePoint4.SetActive(false);
            wavePoint5.SetActive(false);
            wavePoint6.SetActive(true);
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        // The last threshold activates no new wave point but sets missionComplete; WavePoints
        // becomes 7, which no block matches, so progression stops.
        if (PlayerPrefs.GetInt("CurrentScore") > 340 && PlayerPrefs.GetInt("WavePoints") == 6)
        {
            print("wave6>>>>>>>>>>>>>>>>>");
            isNewWave = true;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 140.0f;
            missionComplete = true;
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        // TotalCash only ever rises, to the highest CurrentScore seen.
        if (PlayerPrefs.GetInt("CurrentScore") > PlayerPrefs.GetInt("TotalCash"))
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("CurrentScore"));
        }

    }
    void OnGUI()
    {
        if (isNewWave)
        {
            // While isNewWave is true the banner is drawn and another Invoke is queued on every
            // OnGUI pass; the first of them clears the flag about three seconds after the banner
            // first appears.
            GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.1f, Screen.width * 0.2f, Screen.height * 0.15f), newavetexture);
            Invoke("disabletexture", 3.0f);
        }


        if (GUI.Button(new Rect(Screen.width * 0.9f, 0, Screen.width * 0.09f, Screen.height * 0.12f), Pauselogo, guiSkin.customStyles[0]))
        {
            isPause = true; //pause the game
            audio.Pause();
            // pauseStart marks the start of the pause, so the resume button can measure its length.
            pauseStart = Time.time;
        }
        if (istexthint)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.width * 0.08f, Screen.width * 0.37f, Screen.height * 0.10f), texhint);//Texhint
            Invoke("texthintdisabled", 3.0f);
        }

        GUI.skin = guiSkin;

        //timer print
        GUI.DrawTexture(new Rect(Screen.width * 0.4f, 0, Screen.width * 0.2f, Screen.height * 0.11f), timeBG); //timer texture
        // displayMinutes and displaySeconds are set at the end of the previous OnGUI pass, so the
        // label shows that pass's values.
        GUI.Label(new Rect(Screen.width * 0.49f, Screen.height * 0.01f, Screen.width * 0.12f, Screen.height * 0.1f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles[2]);//timer UI
        GUI.DrawTexture(new Rect(Screen.width * 0.01f, 0, Screen.width * 0.12f, Screen.height * 0.1f), cashBG);
        GUI.Label(new Rect(Screen.width * 0.044f, Screen.height * 0.03f, Screen.width * 0.08f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[2]);

        // Escape pauses the same way as the pause button, but only while neither the pause nor the
        // game-over panel is open.
        if (!isPause && !isGameOver)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.12f, Screen.width * 0.12f), texFire);
            if (Input.GetKey(KeyCode.Escape))  //if it is pressed
            {
                isPause = true;
                audio.Pause();
                pauseStart = Time.time;
            }
        }
        if (isPause)
        {
            // isPauseAds is never set back to true, so the interstitial shows only on the first pause of
            // this scene load.
            if (isPauseAds) 

            { AdsManager.ShowAdmobInterstitial(); isPauseAds = false; }

            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0f, Screen.width * 1, Screen.height * 1), transparentBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, 0, Screen.width * 0.5f, Screen.height * 0.99f), pauseDB);

            //To show Resume button

            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.42f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[3]))
            {
                print("resum");
                isPause = false;
                audio.Play();
                // Adds this pause's length to the running total; e.g. paused at t=40 and resumed
                // at t=52 with 3 s already stored gives pausedTime 15.
                pausedTime = Time.time - pauseStart + pausedTime;

            }

            //To show ReStart button

            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.6f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[4]))
            {
                print("Restart");
                isPause = false;

                // Reloading runs Awake and Start again, which reset the score, the wave counter
                // and the static flags.
                Application.LoadLevel(Application.loadedLevel); //loads current level so restarting the game
            }

            //To show MainMenu button

            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.77f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[5]))
            {
                print("mainu");
                isPause = false; //stops pause action

                Application.LoadLevel(0); //go back to Main menu screen. 
            }
        }


        if (isGameOver)
        {

            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0f, Screen.width * 1, Screen.height * 1), transparentBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.3f, 0, Screen.width * 0.5f, Screen.height * 0.99f), GameOverDB);

            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.47f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[4]))
            {
                isGameOver = false;
                Application.LoadLevel(Application.loadedLevel);
            }

            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.7f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[5]))
            {
                isGameOver = false;
                Application.LoadLevel(0); //go back to Main menu screen. 
            }
            // isdeathads is shared with the mission-complete panel, so only one of the two panels
            // shows an interstitial per load.
            if (isdeathads)
            { AdsManager.ShowAdmobInterstitial(); isdeathads = false; }
        }

        if (missionComplete)
        {
            // These lines run on every OnGUI pass while missionComplete is set, which keeps the
            // audio paused and the timer at 00:00.
            audio.Pause();
            displaySeconds = 0f;
            displayMinutes = 0;

            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0f, Screen.width * 1, Screen.height * 1), transparentBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.24f, 0, Screen.width * 0.5f, Screen.height * 0.99f), missioncompleteBG);
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[5]))
            {
                missionComplete = false;
                Application.LoadLevel(0);
            }
            if (isdeathads)
            { AdsManager.ShowAdmobInterstitial(); isdeathads = false; }

        }
       
        // Wave 1 counts from the scene start, and later waves count from the moment their wave
        // began (waveStartTime).
        if (PlayerPrefs.GetInt("CurrentScore") <= 15 && PlayerPrefs.GetInt("WavePoints") == 1)
        {
            guiTime = Time.time - startTime;
        }
        else if (PlayerPrefs.GetInt("CurrentScore") > 14 && PlayerPrefs.GetInt("WavePoints") > 1)
        {
            guiTime = Time.time - waveStartTime;
        }
        // Worked example: wave 2 (65 s) began at t=100, and now at t=130 with 5 s paused this
        // gives 65 - 30 + 5 = 40 seconds left.
        restSeconds = countDownSeconds - guiTime + pausedTime;
        // Rounding up shows 39.2 as 40, so the rounded value is 0 only when restSeconds lies in
        // (-1, 0].
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
        // While paused the display is frozen; guiTime keeps growing, but the resume button adds
        // the pause length back through pausedTime.
        if (roundedRestSeconds > 0f && !isPause)
        {
            // E.g. 90 remaining seconds shows as 01:30.
            displaySeconds = roundedRestSeconds % 60;
            displayMinutes = (int)roundedRestSeconds / 60;
        }
        else if (roundedRestSeconds == 0f && !isPause)
        {
            // Game over triggers only when the rounded value is exactly 0 and the game is not
            // paused.
            isGameOver = true;
            audio.Pause();
            displaySeconds = 0f;
            displayMinutes = 0;
        }
        // TotalScore holds the best score across loads and is saved as soon as it rises.
        if (PlayerPrefs.GetInt("TotalScore") < PlayerPrefs.GetInt("CurrentScore")) { PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("CurrentScore")); PlayerPrefs.Save(); }

    }
    /// <summary>
    /// Invoke targets, called by name from OnGUI, that clear the banner and hint flags.
    /// </summary>
    void disabletexture() { isNewWave = false; }
    void texthintdisabled() { istexthint = false; }

    public static  string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";
}
