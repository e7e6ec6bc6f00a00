/*
 * Drives the game's menus and in-game HUD by turning panel GameObjects on and off to match
 * GameManager.Instance.mainstate. Most button handlers play a click sound, copy
 * ScoreManager.Instance.totalCoins into a coin label and set mainstate. Update then refreshes live
 * labels, turns Escape presses into state changes, and on the first frame a state's panel is
 * inactive it switches the panels so that one shows. Coins, gun unlocks and the chosen gun are
 * kept in PlayerPrefs under "Totalcoins", "ModernLock", "DeltaLock", "VictorLock" and
 * "CurrentGun". Pause and game over set Time.timeScale to 0, and resume, restart, menu return and
 * the GAME state set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour 
{
	/// <summary>
	/// Backing field for Instance, set in Awake; each Awake overwrites it without checking for an
	/// existing GUIManager.
	/// </summary>
	private static GUIManager instance;

	public GameObject getAmo;
	public GameObject nointernet;
	public GameObject noads;
	public GameObject headshot;
	public GameObject watchbomber;

	// Score
	public Text howtoplaycoins;
	public Text Recordcoins;
	public Text Optionscoins;
	public Text Quitcoins;
	public Text GameOvercoins;
	public Text GameOvercoinskillallies;
	public Text GameOverKillskillallies;
	public Text GameOverClipskillallies;
	public Text GameOverMagazinekillallies;
	public Text GameOvercoinszombieinvated;
	public Text GameOverKillszombieinvated;
	public Text GameOverClipszombieinvated;
	public Text GameOverMagazinezombieinvated;
	public Text MainMenuCoins;
	public Text Missioncoins;
	public Text huntingcoins;
	public Text Moderncoins;
	public Text Deltacoins;
	public Text Victorcoins;
	public Text Weaponscoins;
	public Text Ingamecoins;
	public Text inGamebullets;
	public Text inGameMagazine;
	public Text inPauseBullets;
	public Text inPauseMaganize;
	public Text inPauseKills;
	public  Text Pausecoins;
	public Text coins;
	public Text coins1;
	public Text Kills;
	public Text KillOnRecord;
	public Text CoinOnRecord;
	int coinss;




	// GameObject Instance
	public GameObject  StoreClickObj;
	public GameObject  StoreObj;
	public GameObject  WeaponsClickObj;
	public GameObject  WeaponsObj;
	public GameObject  Weapons2ClickObj;
	public GameObject  Weapons2Obj;
	public GameObject  mainMenuObj;
	public GameObject  gameHUDObj;
	public GameObject  Gun1Obj;
	public GameObject  Gun2Obj;
	public GameObject  Gun3Obj;
	public GameObject  Gun4Obj;
	public GameObject  pauseObj;
	public GameObject  missionObj;
	public GameObject  KillgameOverObj; 
	public GameObject  FillgameOverObj; 
	public GameObject  howToPlayObj;
	public GameObject  OptionsObj;
	public GameObject  RecordObj;
	public GameObject  RecordClickObj;
	public GameObject  quitObj;
	public GameObject  notpurchasedDelta;
	public GameObject notpurchasedModern;
	public GameObject  notpurchasedVictor;
	public GameObject  buyModern;
	public GameObject  buyDelta;
	public GameObject buyVictor;
	public GameObject  ModernSuccess;
	public GameObject DeltaSuccess;
	public GameObject  VictorSuccess;
	public GameObject ModernFail;
	public GameObject DeltaFail;
	public GameObject  VictorFail;
	public GameObject AmmoFail;
	public GameObject healthSlider;
	public GameObject Bomb;




    /// <summary>
    /// Seconds counted toward the free-coin cooldown. It starts at 60 so the first FreeCoinsAds
    /// call succeeds, and a grant resets it to 0. Update only advances it in MENU, WEAPONS, STORE
    /// or RECORD, so time spent in game or paused does not count toward the 60 seconds.
    /// </summary>
    public float coinvideoTimer=60;
	//Other Variables
	private float panelTime;
	/// <summary>
	/// Chooses the panel GameOver fills: 1 gives GAMEOVERFILL with the zombieinvated labels, 2
	/// gives GAMEOVERKILL with the killallies labels. Any other value changes no state or labels,
	/// but GameOver still saves coins, shows an interstitial and freezes time. This class never
	/// assigns it, so it must be set from the Inspector or another script before GameOver runs.
	/// </summary>
	public int what;
	/// <summary>
	/// Lock overlays that Update hides once the matching PlayerPrefs flag is 1: MSG1Lock and
	/// MSG2Lock for ModernLock, D414G1Lock and D414G2Lock for DeltaLock, V576GLock for VictorLock.
	/// </summary>
	public GameObject MSG2Lock;
	public GameObject D414G2Lock;
	public GameObject MSG1Lock;
	public GameObject D414G1Lock;
	public GameObject V576GLock;
	/// <summary>
	/// Shown by FreeCoinsAds while the cooldown is still running, and hidden 2 seconds later by
	/// MsgDeactive.
	/// </summary>
	public GameObject plzwait;



	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Gives other scripts the GUIManager from the most recent Awake; it is null before any Awake
	/// has run.
	/// </summary>
	public static GUIManager Instance
	{
		get
		{
			return instance;
		}
	}

	// Use this for initialization
	void Awake()
	{

		// Time.timeScale is global and carries across scene loads, so a level loaded from a frozen
		// pause or game-over screen would otherwise start at 0.
		Time.timeScale = 1;
		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	void Start () 
	{
	    // Depends on AdsManager.Instance already existing when Start runs.
	    AdsManager.Instance.ShowBannerAtTop();
         
		 
	}
	public void AdsCall() 
	{
		
	
	}
	#region MainMenuScreenButtons

	public void OnStartMission()
	{
		SoundManager.Instance.onButtonClick();
		// The scene switch happens after this frame, so the banner call below still runs first.
		Application.LoadLevel("myScene");
		AdsManager.Instance.ShowSmartBannerAtBottom ();
	}

	public void OnHowToPlay()
	{
		SoundManager.Instance.onButtonClick();
		// Sets the label before changing state; Update shows the how-to-play panel on the next
		// frame.
		howtoplaycoins.text =""+ ScoreManager.Instance.totalCoins;
		GameManager.Instance.mainstate = GameManager.MainStates.HOWTOPLAY;
	}

	public void OnOptions()
	{
		AdsManager.Instance.ShowInterstitial ();
		Optionscoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
	}

	public void OnRecords()
	{
		// Reads "bestkills" with a default of 0, so a player with no saved best sees 0.
		KillOnRecord.text = ""+PlayerPrefs.GetInt ("bestkills", 0);
		CoinOnRecord.text=""+ScoreManager.Instance.totalCoins.ToString ();
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.RECORD;
		// Update's panel switch has no RECORD branch, so this method toggles the panels itself.
		// The main menu stays active underneath, and the record panel and its tab are shown.
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive (false);
		WeaponsClickObj.SetActive(false);
		StoreClickObj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(true);
		RecordClickObj.SetActive(true);
		quitObj.SetActive(false);
	}

	public void MoreApps()
	{
		SoundManager.Instance.onButtonClick();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}
	public void share()
	{
		SoundManager.Instance.onButtonClick ();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.deadtarget.zombieshooter.hunting.zombiesmasher");
	}
    public void FreeCoinsAds()
    {
    // Worked case: the timer starts at 60, so with 250 coins the first press gives 350 and resets
    // the timer to 0. A second press after 30 seconds of menu time finds about 30 < 60, shows
    // plzwait for 2 seconds, and plays no click sound.
    if (coinvideoTimer>=60)
    {
    SoundManager.Instance.onButtonClick ();
			// When offline, noads shows for 1.3 seconds and the timer is left alone, so the player
			// can try again at once.
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				noads.SetActive (true);
				Invoke ("MsgDeactive",1.3F);
			} 
			else
			{
				// No Totalcoins write happens here; the shown code writes it in OnQuitInGame,
				// GameOver and the Buy methods.
				ScoreManager.Instance.totalCoins = ScoreManager.Instance.totalCoins + 100;
				 coinvideoTimer = 0;
			}
     }
    else
    {
    Debug.Log("Wait for 60 Sec");
			plzwait.SetActive (true);
			Invoke ("MsgDeactive",2F);
    }
    }
	void OnRight()
	{
		right.SetActive (true);

	}
	void OnLeft()
	{
		left.SetActive (true);

	}
	public void onShoot()
	{
		// Forces normal time before firing, in case a frozen state left timeScale at 0.
		Time.timeScale = 1;
		GunHanddle.instance.Shoot ();
	}
	public void OnQuit()
	{
		Application.Quit();
	}

	#endregion

	#region InGameButtons
	public void OnQuitInGame()
	{
		
		// Coins are saved before leaving the scene, so the in-memory total is not lost on the
		// reload.
		PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
		Application.LoadLevel ("main menui");
         AdsManager.Instance.ShowInterstitial ();
	}

	public void OnRestart()
	{
		// Pause and GameOver leave time at 0, so it is restored before the level reloads.
		Time.timeScale = 1;
		SoundManager.Instance.onButtonClick();
		Application.LoadLevel("myScene");
		AdsManager.Instance.ShowInterstitial ();
	}

	public void OnResume()
	{
		SoundManager.Instance.onButtonClick();
		// Once the state is GAME, Update's GAME branch also forces timeScale to 1 on every frame.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		Time.timeScale = 1;
		AdsManager.Instance.ShowInterstitial ();
	}

	public void OnPause()
	{
		// Takes a snapshot of kills, clip, magazine and coins, because Update only refreshes the
		// HUD labels during GAME.
		inPauseKills.text = ScoreManager.Instance.currentKills.ToString();
		inPauseBullets.text = GunHanddle.instance.CurrentGun.Clip.ToString();
		inPauseMaganize.text = GunHanddle.instance.CurrentGun.Magazine.ToString ();
		Pausecoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		// Update's Escape handling sets PAUSE before calling this method, so setting it again has
		// the same effect. Update's PAUSE branch has no activeSelf guard and reapplies the pause
		// panels on every frame.
		GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
		AdsManager.Instance.ShowInterstitial ();
		// Time is frozen last, after the labels and the ad call.
		Time.timeScale = 0F;
	}

	public void gameoverTimeScale()
	{
	}
	public void GameOver()
	{

		// Saves coins before any branch, so they persist even when what matches neither case.
		PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
		if (what == 1) {
			GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERFILL;
			GameOvercoinszombieinvated.text = "" + ScoreManager.Instance.totalCoins.ToString ();
			// UpdateKills runs before currentKills is read, so the label shows the value after
			// that call.
			ScoreManager.Instance.UpdateKills ();
			GameOverKillszombieinvated.text = ScoreManager.Instance.currentKills.ToString ();
			GameOverClipszombieinvated.text = GunHanddle.instance.CurrentGun.Clip.ToString ();
			GameOverMagazinezombieinvated.text = GunHanddle.instance.CurrentGun.Magazine.ToString ();
		}
		else if (what == 2) {
			GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVERKILL;
			GameOvercoinskillallies.text = "" + ScoreManager.Instance.totalCoins.ToString ();
			ScoreManager.Instance.UpdateKills ();
			GameOverKillskillallies .text = ScoreManager.Instance.currentKills.ToString ();
			GameOverClipskillallies.text = GunHanddle.instance.CurrentGun.Clip.ToString ();
			GameOverMagazinekillallies.text = GunHanddle.instance.CurrentGun.Magazine.ToString ();

		}

		Debug.Log ("Game Over");
		AdsManager.Instance.ShowInterstitial ();
		Time.timeScale = 0;
	}
	public void OnStore()
	{
		
		// Like RECORD and WEAPONS, STORE has no branch in Update's panel switch, so the panels are
		// toggled here. This method leaves mainMenuObj, gameHUDObj, pauseObj and the game-over
		// panels as they were.
		GameManager.Instance.mainstate = GameManager.MainStates.STORE;
		Debug.Log ("Store");
		SoundManager.Instance.onButtonClick();
		StoreObj.SetActive(true);
		StoreClickObj.SetActive(true);
		RecordClickObj.SetActive(false);
		WeaponsClickObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive (false);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);
		AdsManager.Instance.ShowInterstitial ();
	}
	public void onWeaponsScreen()
	{
		// Shows the first weapons page with its tab highlighted, and keeps the main menu active
		// behind it.
		GameManager.Instance.mainstate = GameManager.MainStates.WEAPONS;
		Debug.Log ("weaponmain");
		SoundManager.Instance.onButtonClick();
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(true);
		WeaponsClickObj.SetActive(true);
		RecordClickObj.SetActive(false);
		StoreClickObj.SetActive(false);
		Weapons2Obj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);
	}

	/// <summary>
	/// Switches to the second weapons page while keeping the weapons tab active. It does not set
	/// mainstate, so Escape and the coin refresh follow whatever state was already set.
	/// </summary>
	public void onNext()
	{
		Debug.Log ("Weapon");
		SoundManager.Instance.onButtonClick();
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive (true);
		WeaponsClickObj.SetActive(true);
		StoreClickObj.SetActive(false);
		RecordClickObj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);
		AdsManager.Instance.ShowInterstitial ();
	}

	public void OnPlay()
	{
		
		huntingcoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		// Goes to the same GUN1 screen as OnHunting, but also hides CrossMarket and shows an
		// interstitial.
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;
		CrossMarket.Hide();
		AdsManager.Instance.ShowInterstitial ();

	}
	public void OnTilt()
	{
		// Controls is 0 for tilt and 1 for touch. Only this method calls Save; OnTOuch's value is
		// written the next time PlayerPrefs is saved.
		PlayerPrefs.SetInt ("Controls", 0);// for Tilt
		PlayerPrefs.Save ();
	}
	public void OnTOuch()
	{
		PlayerPrefs.SetInt ("Controls", 1);

	}

	#endregion

	#region WeaponSelector
	public void OnHunting()
	{
		Debug.Log ("Gun Screen1");
		huntingcoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN1;

	}
	public void OnModern()
	{
		Debug.Log ("Gun Screen2");
		Moderncoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN2;

	}

	public void OnDelta()
	{
		Debug.Log ("Gun Screen3");
		Deltacoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN3;
	}

	public void OnVictor()
	{
		Debug.Log ("Gun Screen4");
		Victorcoins.text =""+ ScoreManager.Instance.totalCoins;
		SoundManager.Instance.onButtonClick();
		GameManager.Instance.mainstate = GameManager.MainStates.GUN4;
	}

	public void EquipGun1()
	{
		// The first gun needs no unlock check, so it is always equipped as index 0.
		AdsManager.Instance.ShowInterstitial ();
		SoundManager.Instance.onButtonClick();
		PlayerPrefs.SetInt ("CurrentGun", 0);
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
	}

	public void EquipGun2()
	{
		// The interstitial shows before the lock check, so it appears even when equipping is
		// refused.
		AdsManager.Instance.ShowInterstitial ();
		SoundManager.Instance.onButtonClick();
		// GetInt defaults to 0, so a gun that was never bought fails this check. Only BuyModern
		// sets the flag to 1.
		if (PlayerPrefs.GetInt ("ModernLock") == 1) 
		{
			PlayerPrefs.SetInt ("CurrentGun", 1);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else 
		{
		notpurchasedModern.SetActive(true);
		// The not-purchased message is hidden 1.3 seconds later; MsgDeactive is found by name, so
		// renaming it breaks these delayed calls.
		Invoke ("MsgDeactive",1.3F);
		}
	}
	public void EquipGun3()
	{
		AdsManager.Instance.ShowInterstitial ();
		SoundManager.Instance.onButtonClick();
		if (PlayerPrefs.GetInt ("DeltaLock") == 1) 
		{
			PlayerPrefs.SetInt ("CurrentGun", 2);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else
		{
			notpurchasedDelta.SetActive(true);
			Invoke ("MsgDeactive",1.3F);
		}
	}
	public void EquipGun4()
	{
		AdsManager.Instance.ShowInterstitial ();
		SoundManager.Instance.onButtonClick();
		if (PlayerPrefs.GetInt ("VictorLock") == 1) {
            Debug.Log ("purchaseSuccesdful");
			PlayerPrefs.SetInt ("CurrentGun", 3);
			GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		}
		else
		{
			notpurchasedVictor.SetActive(true);
			Invoke ("MsgDeactive",1.3F);
		}
	
	}
	#endregion

	#region GunBuying
	public void BuyModern()
	{
		SoundManager.Instance.onButtonClick();
		// Worked case: with 1200 coins, ModernLock becomes 1 and 200 is saved. With 999, only
		// ModernFail shows. MsgDeactive does not hide the success or fail panels.
		if(ScoreManager.Instance.totalCoins >= 1000)
		{
			// The price check does not look at ModernLock. Update hides buyModern once the flag is
			// 1, which keeps a second purchase from being offered.
			PlayerPrefs.SetInt ("ModernLock", 1);
			ScoreManager.Instance.totalCoins -= 1000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			Moderncoins.text =""+ ScoreManager.Instance.totalCoins;
			ModernSuccess.SetActive (true);
		}
		else
		{
			ModernFail.SetActive (true);
		}


	}
	public void BuyDelta()
	{
		SoundManager.Instance.onButtonClick();
		// Same flow as BuyModern at 5000 coins; with 6000 coins, 1000 remains and DeltaLock
		// becomes 1.
		if(ScoreManager.Instance.totalCoins >= 5000)
		{
			PlayerPrefs.SetInt ("DeltaLock", 1);
			ScoreManager.Instance.totalCoins -= 5000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			Deltacoins.text =""+ ScoreManager.Instance.totalCoins;
			DeltaSuccess.SetActive (true);
		}
		else
		{
			DeltaFail.SetActive (true);
		}
	}
	public void BuyVictor()
	{
		SoundManager.Instance.onButtonClick();
		// Same flow at 15000 coins; with exactly 15000 the check passes and 0 is saved.
		if(ScoreManager.Instance.totalCoins >= 15000)
		{
			PlayerPrefs.SetInt ("VictorLock", 1);
			ScoreManager.Instance.totalCoins -= 15000;
			PlayerPrefs.SetInt ("Totalcoins", ScoreManager.Instance.totalCoins);
			Victorcoins.text =""+ ScoreManager.Instance.totalCoins;
			VictorSuccess.SetActive (true);
		}
		else
		{
			VictorFail.SetActive (true);
		}
	}
	#endregion

	#region Back-Buttons
	public void StartLevel()
	{
		AdsManager.Instance.ShowInterstitial ();
		SoundManager.Instance.onButtonClick();
		// Update sees GAME on the next frame and switches to the HUD.
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
	}
	/// <summary>
	/// Panels are toggled here as well as in Update. Update's MENU branch only runs when
	/// mainMenuObj is inactive, but STORE, WEAPONS and RECORD keep the main menu active. Without
	/// these calls, their panels would stay visible after returning.
	/// </summary>
	public void BackTOMenu()
	{
		AdsManager.Instance.ShowInterstitial ();
		Time.timeScale = 1;
		GameManager.Instance.mainstate = GameManager.MainStates.MENU;
		SoundManager.Instance.onButtonClick();
		StoreObj.SetActive(false);
		WeaponsObj.SetActive(false);
		Weapons2Obj.SetActive (false);
		StoreClickObj.SetActive (false);
		RecordClickObj.SetActive (false);
		WeaponsClickObj.SetActive(false);
		gameHUDObj.SetActive(false);
		mainMenuObj.SetActive(true);
		Gun1Obj.SetActive(false);
		Gun2Obj.SetActive(false);
		Gun3Obj.SetActive(false);
		Gun4Obj.SetActive(false);
		pauseObj.SetActive(false);
		missionObj.SetActive(false);
		KillgameOverObj.SetActive(false);
		FillgameOverObj.SetActive(false);
		howToPlayObj.SetActive(false);
		OptionsObj.SetActive(false);
		RecordObj.SetActive(false);
		quitObj.SetActive(false);

	}
	#endregion
	/// <summary>
	/// Hides every short-lived message at once, so when messages overlap, all of them close when
	/// the first timer fires.
	/// </summary>
	public void MsgDeactive()
	{
		notpurchasedModern.SetActive (false);
		notpurchasedDelta.SetActive (false);
		notpurchasedVictor.SetActive (false);
		AmmoFail.SetActive (false);
		nointernet.SetActive (false);
		noads.SetActive (false);
		plzwait.SetActive (false);

	}
	void Update()
	{
		// The HUD labels are refreshed on every frame in GAME, and time is forced back to 1 there.
		if (GameManager.Instance.mainstate == GameManager.MainStates.GAME) 
		{
			Kills.text = ScoreManager.Instance.currentKills.ToString();
			Ingamecoins.text = "" + ScoreManager.Instance.totalCoins;
			inGamebullets.text = GunHanddle.instance.CurrentGun.Clip.ToString ();
			inGameMagazine.text = GunHanddle.instance.CurrentGun.Magazine.ToString();
			Time.timeScale = 1;
		}
		// Menu-type states refresh the main coin label and advance the free-coin cooldown.
		if(GameManager.Instance.mainstate == GameManager.MainStates.MENU || 
			GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS || 
			GameManager.Instance.mainstate == GameManager.MainStates.STORE || 
			GameManager.Instance.mainstate == GameManager.MainStates.RECORD)
		{
			MainMenuCoins.text = ""+ ScoreManager.Instance.totalCoins;
			coinvideoTimer+=Time.deltaTime;
		}

		#region Quit/Back Panels
		// These unlock checks run on every frame in every state, so a purchase hides its buy
		// button and lock overlays on the next frame.
		if (PlayerPrefs.GetInt ("ModernLock") == 1) 
		{
			buyModern.SetActive (false);
			MSG1Lock.SetActive (false);
			MSG2Lock.SetActive (false);
			
		}
		if (PlayerPrefs.GetInt ("DeltaLock") == 1) 
		{
			buyDelta.SetActive (false);
			D414G1Lock.SetActive (false);
			D414G2Lock.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("VictorLock") == 1) 
		{
			buyVictor.SetActive (false);
			V576GLock.SetActive (false);
		}
        // GetKeyDown is true only on the frame the key goes down. The else chain matters because
        // each branch changes state: without it, one press in MENU would set QUIT and then the
        // QUIT check would set MENU again on the same frame.
        if (Input.GetKeyDown (KeyCode.Escape) &&
            (GameManager.Instance.mainstate == GameManager.MainStates.STORE ||
                GameManager.Instance.mainstate == GameManager.MainStates.WEAPONS ||
                GameManager.Instance.mainstate == GameManager.MainStates.RECORD))
        {
                BackTOMenu();
}
else
if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
{
GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
}
else
if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.QUIT)
{
GameManager.Instance.mainstate = GameManager.MainStates.MENU;
}
else
if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
{
GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
OnPause();
}
// This check is separate from the chain above. No earlier branch can produce a GUN state, so it
// never clashes with them.
if (Input.GetKeyDown(KeyCode.Escape))
{
if (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 ||
GameManager.Instance.mainstate == GameManager.MainStates.GUN2 ||
GameManager.Instance.mainstate == GameManager.MainStates.GUN3 ||
GameManager.Instance.mainstate == GameManager.MainStates.GUN4)
{
GameManager.Instance.mainstate = GameManager.MainStates.MENU;
}
}
if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY)
{
GameManager.Instance.mainstate = GameManager.MainStates.MENU;
}
else
if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
{
GameManager.Instance.mainstate = GameManager.MainStates.MENU;
}
else
if (Input.GetKeyDown(KeyCode.Escape))
{
// Escape on either game-over screen saves coins and returns to the menu scene through
// OnQuitInGame.
if(GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL ||
GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL)
{
OnQuitInGame();
}
}
#endregion

#region ActiveCheck

// Each branch is guarded by its own panel's activeSelf, so the full switch runs once per state
// change instead of on every frame. Only the first matching state applies.
if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && !gameHUDObj.activeSelf) 
{
Time.timeScale = 1;

gameHUDObj.SetActive(true);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && !mainMenuObj.activeSelf)
{
// Entering MENU this way also unfreezes time, so leaving a frozen state through MENU restores play
// speed.
Time.timeScale = 1;
Debug.Log ("Menu");
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(true);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN1 && !Gun1Obj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(true);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN2 && !Gun2Obj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(true);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN3 && !Gun3Obj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(true);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.GUN4 && !Gun4Obj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(true);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
{
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(true);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERKILL && !KillgameOverObj.activeSelf)
{
gameHUDObj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(true);
FillgameOverObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVERFILL && !FillgameOverObj.activeSelf)
{
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(true);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSION && !missionObj.activeSelf)
{
// The coin label is filled once, on the frame the mission panel is first activated.
Missioncoins.text =""+ ScoreManager.Instance.totalCoins;
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(true);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.HOWTOPLAY && !howToPlayObj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(true);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && !OptionsObj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(true);
RecordObj.SetActive(false);
quitObj.SetActive(false);
}
else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && !quitObj.activeSelf)
{
StoreObj.SetActive(false);
WeaponsObj.SetActive(false);
Weapons2Obj.SetActive (false);
StoreClickObj.SetActive(false);
RecordClickObj.SetActive (false);
WeaponsClickObj.SetActive(false);
gameHUDObj.SetActive(false);
mainMenuObj.SetActive(false);
Gun1Obj.SetActive(false);
Gun2Obj.SetActive(false);
Gun3Obj.SetActive(false);
Gun4Obj.SetActive(false);
pauseObj.SetActive(false);
missionObj.SetActive(false);
KillgameOverObj.SetActive(false);
FillgameOverObj.SetActive(false);
howToPlayObj.SetActive(false);
OptionsObj.SetActive(false);
RecordObj.SetActive(false);
quitObj.SetActive(true);
}
#endregion
}
}
