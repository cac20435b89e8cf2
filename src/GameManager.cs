/*
 * Runs one shooting level: finds the HUD textures and texts by name, scales them from a 1280×720
 * layout to the screen, and keeps score, targets, bullets and time on display. Other scripts reach
 * it through the static instance to spend bullets, drop targets and change score, while Update
 * counts time down, handles pause input and calls Check each frame. Running out of time, or of
 * bullets with targets left, opens the ContinueGame pop-up with its reason in failedReason.
 * Completion and failure load the Menu scene after setting a MenuCs flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{    
	public GUITexture transp;
	public Texture2D shootDown;
	public Texture2D shootUp;
	public GUITexture bulletboard ;
	public GUITexture bottleboard ;
	public GUITexture scoreboard;
	public GUITexture shootbutton ;
	public GUITexture timeboard ;
	public GUITexture TopImage ;
	public GUITexture Touchpad ; 
	public GUITexture pausebtn;
	public GameObject HUD;

	/// <summary>
	/// Start copies this into the static CurrentLevel, but the bullet budget is picked by
	/// LevelSelection.level instead.
	/// </summary>
	public int levelno;
	public GUIText scoretext;
	public GUIText Totalscoretext;
	public GUIText targettext;
	public GUIText bullettext;
	public GUIText timetext;
	public GUIText objectivetargettext;
	public GUIText targetTxt;
	public GUIText titleTxt;
	public GUIText objectivebullettext;
	public GUIText bulletTxt;
	public GUIText objectivetimetext;
	public GUIText timerTxt;
	public GameObject popupGroup;
	public GameObject LevelFail;
	public GameObject LevelComplete;
	public GameObject pausePageCanvas;
	public static int score;
	public static int TotalScore;

	public int Tgcount;
	/// <summary>
	/// Bullets shown on the HUD, clamped at 0 by ReduceBullets; the static bulletcount moves with
	/// it but is not clamped.
	/// </summary>
	public int btscount;
	/// <summary>
	/// Sixtieths of a second, shown as whole seconds by integer division: 1830 shows 30.
	/// </summary>
	public int time;
	float timeFraction;
	/// <summary>
	/// Indexed by LevelSelection.level - 1, so level 1 reads bullets[0]; a level past the array's
	/// end throws IndexOutOfRangeException in Start.
	/// </summary>
	public int[] bullets;

	public int[] targets;

	public static GameManager instance;

	public static int bulletcount;
	public static int Targetcount;

	public static int CurrentLevel;
 
	public string deathType;
	public GameObject [] allChars;
	public static string failedReason ;
	public static int bonusPoints;


	public GUITexture[] allTextures;
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 720f;
	/// <summary>
	/// Scales a layout size to the screen and pins the inset origin at (0,0): 190×74 on a 1920×1080
	/// screen becomes 285×111.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, float textureWidth, float textureHeight) {
		guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}

	/// <summary>
	/// Freezes the game half a second after loading; Update's countdown and Escape check need a
	/// time scale of 1, so play stays stopped until code such as Resume sets it back.
	/// </summary>
	void Awake()
	{
		Invoke("wait", 0.5f);
	}
	void wait(){
		Time.timeScale = 0;
	}

	// Use this for initialization
	void Start()
	{
		failedReason = "Watch Video To Continue Game.";
		allChars = GameObject.FindGameObjectsWithTag("HalloweenChar");
		
		bonusPoints = 0;
		pausePageCanvas.SetActive(false);

		score= PlayerPrefs.GetInt("Score");

		TotalScore= PlayerPrefs.GetInt("TotalScore");

		transp = GameObject.Find("transp").GetComponent<GUITexture>();
		transp.pixelInset = new Rect((-Screen.width / 2), (-Screen.height / 2), Screen.width * 1.2f, Screen.height * 1.2f);
		transp.gameObject.SetActive(false);


		// Each of these names must exist in the scene, since Find returns null and GetComponent on
		// it then throws.
		pausebtn = GameObject.Find("Pausebutton").GetComponent<GUITexture>();
		Touchpad = GameObject.Find("touchpad").GetComponent<GUITexture>();
		bulletboard = GameObject.Find("bullet-board").GetComponent<GUITexture>();
		scoreboard = GameObject.Find("score-board").GetComponent<GUITexture>();
		shootbutton = GameObject.Find("shoot-button").GetComponent<GUITexture>();
		bottleboard = GameObject.Find("bottle-board").GetComponent<GUITexture>();
		timeboard = GameObject.Find("time-board").GetComponent<GUITexture>();
		TopImage = GameObject.Find("TopImage").GetComponent<GUITexture>();
		scoretext = GameObject.Find("ScoreText").GetComponent<GUIText>();
		Totalscoretext = GameObject.Find("TotalScoreText").GetComponent<GUIText>();
		targettext = GameObject.Find("TargetText").GetComponent<GUIText>();
		timetext = GameObject.Find("TimeText").GetComponent<GUIText>();

		bullettext = GameObject.Find("BulletText").GetComponent<GUIText>();
		HUD = GameObject.Find("HUD");
		CurrentLevel = levelno;
        print("presentlevel"+CurrentLevel);
       
        GuiTextureSizer(shootbutton, 190, 193);
		GuiTextureSizer (scoreboard, 190, 74);
		GuiTextureSizer (bulletboard, 190, 94);
		GuiTextureSizer (bottleboard, 204, 79);
		GuiTextureSizer (timeboard, 190, 74);
		GuiTextureSizer (TopImage,1280, 176);
		GuiTextureSizer (Touchpad,700, 800);
		GuiTextureSizer (pausebtn,60, 63);
			// Every GUITexture under this object is rescaled too, treating its current inset size
			// as layout pixels and resetting its position to (0,0).
			allTextures = GetComponentsInChildren<GUITexture>();
			for (int i = 0; i < allTextures.Length; i++) {
				GuiTextureSizer (allTextures [i], allTextures [i].pixelInset.width, allTextures [i].pixelInset.height);
			}

		instance = this;
		bulletcount = bullets[LevelSelection.level-1];
        scoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
		scoretext.GetComponent<GUIText>().text = "" + score.ToString();
        Totalscoretext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
		Totalscoretext.GetComponent<GUIText>().text = "" + TotalScore.ToString();
       
        targettext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        targettext.GetComponent<GUIText>().text = "" + Tgcount.ToString();

        bullettext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        bullettext.GetComponent<GUIText>().text = "" + btscount.ToString();

        timetext.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.028);
        timetext.GetComponent<GUIText>().text = "" + time.ToString();


		ShowAd();
	}
	void ShowAd()
	{   if (gameConfigs.mee)
	{gameConfigs.mee.runActions(gameConfigs.INGAME_page,1);
	}   
	}
	/// <summary>
	/// Spends one bullet; CheckforFail runs 0.5 s of game time later, so a target drop reported
	/// within that window is counted before bullets and targets are compared.
	/// </summary>
	public void ReduceBullets()
	{
        print("reduced");
		bulletcount--;      
		btscount--;
		if (btscount<=0)
		{
			btscount= 0; 
            print("bullets over ");
		}
		
		bullettext.GetComponent<GUIText>().text = "" + btscount.ToString();
        
		Invoke ("CheckforFail",0.5f);

	} 
	public void AfterGameContinue()
	{
		bulletcount=bullets[LevelSelection.level-1];
		btscount=bullets[LevelSelection.level-1];
		bullettext.GetComponent<GUIText>().text = "" + btscount.ToString();
		increaseTime ();
	}
	public void IncreaseBullets()
	{
		btscount+=2;      
		bulletcount+=2;     
		bullettext.GetComponent<GUIText>().text = "" + btscount.ToString();       
	}

	public void RefillBullets()
	{
		bulletcount = 6;   
	}



	/// <summary>
	/// Lowers the static Targetcount, which Check does not read; the text refreshed is the bullet
	/// count.
	/// </summary>
	public void decreasetargetcount()
	{
		Targetcount--;          

		bullettext.GetComponent<GUIText>().text = "" + btscount.ToString();


	}
	public void IncreaseScore()
	{
		score+=10;

		scoretext.GetComponent<GUIText>().text = "" + score.ToString();
	}
	public void IncreaseScorebybonus()
	{
		score+=30;
		scoretext.GetComponent<GUIText>().text = "" + score.ToString();
	}
	public void DecreaseScore()
	{
		score-=1;
		scoretext.GetComponent<GUIText>().text = "" + score.ToString();
	}

	public void DecreaseTgcount()
	{
		Tgcount--;  

		targettext.GetComponent<GUIText>().text = "" + Tgcount.ToString();
	}
	/// <summary>
	/// 800 ticks is about 13 seconds: time 100 becomes 900 and shows 15.
	/// </summary>
	public void increaseTime()
	{
		time+=800;

		timetext.GetComponent<GUIText>().text = "" + (time/60).ToString();
	}
	void MakeTimeZero()
	{
		Time.timeScale = 0f;
	}
	void GamePause()
	{
		HUD.SetActive(false);
		SoundController.Static.PlayClickSound();
        pausePageCanvas.SetActive(true);
        Time.timeScale = 0f;
	}
	 
	// Update is called once per frame
	void Update()
	{    
		// Escape pauses only a running game with the HUD visible, so a second press while paused
		// does nothing here.
		if (Input.GetKeyUp (KeyCode.Escape)&& Time.timeScale==1f&&HUD.activeInHierarchy) {
			GamePause ();
		}
		if (Input.GetMouseButtonDown (0)) {
			if (pausebtn.GetScreenRect().Contains(Input.mousePosition) && pausebtn.isActiveAndEnabled) {
				GamePause ();

			}
		}
		// Time also stops while the continue pop-up is open; the scene must hold a ContinueGame,
		// or FindObjectOfType returns null and this throws every frame.
		if (Time.timeScale == 1f && !FindObjectOfType<ContinueGame>().popUp.activeInHierarchy)
		{
			// time counts sixtieths of a second, whatever the frame rate.
			timeFraction += Time.deltaTime * 60;
			// At 50 fps each frame adds 1.2 ticks: 1 comes off time and 0.2 is carried, so about
			// every fifth frame takes 2.
			time -= (int)timeFraction;
			timeFraction -= (int)timeFraction;
		}
		timetext.GetComponent<GUIText>().text = ""+ (time/60).ToString();
		if (time <= 0)
		{
			failedReason = "Watch Video To Add More Time.";
			FindObjectOfType<ContinueGame>().ShowPopUp();
		}
     
		Check();
	}
	
	/// <summary>
	/// UnlockTheme1 advances only when it equals the level just played; unlockedLevels grows by one
	/// only when the played level is at or above it: with 3 unlocked, finishing level 3 gives 4,
	/// replaying level 2 leaves 3.
	/// </summary>
	void LevelCompleted()
	{   print(levelno);
		if (PlayerPrefs.GetInt("UnlockTheme1")==LevelSelection.level)
		{
			PlayerPrefs.SetInt("UnlockTheme1",LevelSelection.level+1);
		}
		if (LevelSelection.level >=PlayerPrefs.GetInt ("unlockedLevels")) {
			PlayerPrefs.SetInt ("unlockedLevels", PlayerPrefs.GetInt ("unlockedLevels") + 1);
		}
		MenuCs.fromLevelComplete = true;

		Application.LoadLevel ("Menu");

	}



	void LevelFailed()
	{
		MenuCs.fromLevelFailed = true;
		Application.LoadLevel ("Menu");
        print("+++++show popup");
	}

	void levelnum()
	{
		string levelnum = "LevelSelection" + levelno;
		Application.LoadLevel (levelnum);
	}

	void lvlFailed(){
		MenuCs.fromLevelFailed = true;
		Application.LoadLevel ("Menu");
	}
	/// <summary>
	/// The delay is in game time, so lvlFailed does not run while Time.timeScale is 0.
	/// </summary>
	public void LevelFailedCall(){
        print("+++++ failed with character shoot");
        Invoke ("lvlFailed",1.5f);
	}
	void CheckforFail()
	{

		if ((btscount == 0)&&(Tgcount>0)) {

			Debug.Log ("fail");
			failedReason = "Watch Video To Add Bullets." ;
			FindObjectOfType<ContinueGame>().ShowPopUp();


		}



	}
	/// <summary>
	/// Whenever Tgcount is at or below zero it is clamped to 0 and LevelCompleted is scheduled one
	/// second of game time later; as Update calls this every frame, the scheduling repeats until
	/// the scene changes.
	/// </summary>
	void Check()
	{
		if ((btscount == 0) && (Tgcount<=0))
		{
			Tgcount = 0;
			Debug.Log("Completed");
			Invoke("LevelCompleted",1);


		}
		if (Tgcount<=0)
		{
			Tgcount = 0;
			Debug.Log("Completed");
			Invoke("LevelCompleted",1);


		}

	}

	public void ShowReviewPopUp()
	{
	
	}

	public void Resume()
	{
		SoundController.Static.PlayClickSound();
        Time.timeScale = 1f;
        pausePageCanvas.SetActive(false);
		HUD.SetActive(true);
	}
	void PopupPage()               
	{
	}

	void HomePage()
	{
		Application.LoadLevel("MainMenu");
	}


	public void ReStart()
	{
		// Time.timeScale persists across scene loads, so it is reset to 1 before loading.
		Time.timeScale = 1f;
		Application.LoadLevel("LoadingScene");
		Loading.LevelToLoad=Application.loadedLevelName;
	}	
}
