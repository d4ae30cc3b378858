/*
 * Runs the menus, pause flow, audio settings and scene changes for whichever scene it sits in.
 * Start turns on the car chosen by the "SelectedCar" pref and applies the saved "music" and
 * "sound" strings to audio sources and toggle icons. Update reapplies those prefs every frame, so
 * a change made by Music or Sound shows on the next frame. Button handlers load scenes, pause and
 * resume through Time.timeScale, open and close the settings and quit dialogs, and request ads
 * from SDKManager. Other scripts reach it through the static instance, and the ramp button hands
 * off to Hurdle_Generator under a per-level cap read from DeadTrigger.rampcount.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Awake assigns this with no check, so if a scene holds more than one GameManager, the last
	/// one to wake is the one kept.
	/// </summary>
	public static GameManager instance = null;
	/// <summary>
	/// Start activates only the car whose number matches the "SelectedCar" pref (1, 2 or 3). Any
	/// other value leaves all three untouched.
	/// </summary>
	public GameObject PlayerCar1, PlayerCar2, PlayerCar3;
	public Transform playercar;
	/// <summary>
	/// This is static, so the value set by NextLevelButton survives the scene load that follows it.
	/// </summary>
	public static bool modeselection;
	public float time;
	/// <summary>
	/// Near misses in this run. EnableNearMiss increments it and copies it to the "Miss" pref.
	/// </summary>
	public int nearMiss;

	public Text timeText, HightimeText, nearMissText, HighNearMissText;

	public GameObject NearMissAnimation, gamepause, QuitDialog;

	public GameObject soundSetting;
	public GameObject[] MenuUI;
	/// <summary>
	/// Index 0 is the icon shown while sound is off and index 1 the icon shown while it is on.
	/// Sound decides the next state from whichever of the two is active.
	/// </summary>
	public GameObject[] sound;
	/// <summary>
	/// Uses the same layout as sound: index 0 is shown for off and index 1 for on.
	/// </summary>
	public GameObject[] music;
	/// <summary>
	/// TurnIHLOFF and TurnIHLON switch all of these together. Resume turns them back on.
	/// </summary>
	public GameObject[] IHL;

	public GameObject soundsContainer;
	public GameObject trainHornSoundContainer;
	public GameObject musicContainer;
	public GameObject musicContainer1;
	public GameObject CountDownObj;

	public bool resumee;
	public float countDown1;
	public float countDown2;
	public float countDown3;
	/// <summary>
	/// Left sets left, and Right shows madeby only after left has been set.
	/// </summary>
	public bool left, right;
	public GameObject madeby;

	//TimerSection
	public GameObject Timer;


	/// <summary>
	/// Play reads this to choose its branch: false opens the store and car selection, true hands
	/// off to StoreManager.selectinsurvivalmode.
	/// </summary>
	public bool Updatee;

	public GameObject levelselectionpanel, menupanel, mainmenu, gameplay;
	public GameObject boosteffect;
	public GameObject watchvideo;

	public GameObject main;
	public GameObject store;

	public GameObject LockLevel2, LockLevel3, LockLevel4, LockLevel5, LockLevel6, LockLevel7, LockLevel8, LockLevel9,
		LockLevel10, LockLevel12, LockLevel13, LockLevel14, LockLevel15, LockLevel16, LockLevel17, LockLevel18,
		LockLevel19, LockLevel20, PlayBtn;
	public GameObject glow;
	public GameObject modeselectionpanel;
	public int LevelNum;
	public GameObject[] LockLevelBtn;
	private int lvlClr;
	public Button[] Interect;
	private AudioSource AudioSource;

	/// <summary>
	/// SwitchCamera cycles through indices 1, 2, 0, so the array needs at least three cameras.
	/// </summary>
	public Camera[] CrowsCameras;
	public Camera[] CrowsCameras2;
	public Camera[] CrowsCameras3;

	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	/// <summary>
	/// Each of these starts at 0, so the first switch enables index 1 of its camera array.
	/// </summary>
	private int cam_nmbr;
	private int cam_nmbr2;
	private int cam_nmbr3;
	public GameObject player;
	public static bool nextpressed;

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		// This tagged object is the target of the ramptextshow broadcast in OnRampButtonClick.
		player = GameObject.FindGameObjectWithTag ("Player");
		if (PlayerPrefs.GetInt ("SelectedCar") == 1) {
			PlayerCar1.SetActive (true);
		} else if (PlayerPrefs.GetInt ("SelectedCar") == 2) {
			PlayerCar2.SetActive (true);
		} else if (PlayerPrefs.GetInt ("SelectedCar") == 3) {
			PlayerCar3.SetActive (true);
		}
		AudioSource = GetComponent<AudioSource> ();
		left = false;
		right = false;

		// GetString returns an empty string when the key is missing, so an unset pref is treated
		// as "on" and music plays on a first run.
		if (PlayerPrefs.GetString ("music") == string.Empty || PlayerPrefs.GetString ("music") == "on") {
			musicContainer.GetComponent<AudioSource> ().volume = 1f;
			musicContainer1.GetComponent<AudioSource> ().volume = 1f;
			// The toggle icons are only changed in the MainMenu scene.
			if (Application.loadedLevelName == "MainMenu") {
				music [1].SetActive (true);
				music [0].SetActive (false);
			}
		} else if (PlayerPrefs.GetString ("music") == "off") {
			musicContainer.GetComponent<AudioSource> ().volume = 0f;
			musicContainer1.GetComponent<AudioSource> ().volume = 0f;
			if (Application.loadedLevelName == "MainMenu") {
				music [0].SetActive (true);
				music [1].SetActive (false);
			}
		}
		if (PlayerPrefs.GetString ("sound") == string.Empty || PlayerPrefs.GetString ("sound") == "on") {
			soundsContainer.SetActive (true);
			if (Application.loadedLevelName == "MainMenu") {
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 1f;
			}
			
			// If the off icon is showing while sound is on, this swaps to the on icon and writes
			// "on" back to the pref.
			if (sound [0].activeInHierarchy) {
				sound [0].SetActive (false);
				sound [1].SetActive (true);
				PlayerPrefs.SetString ("sound", "on");
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 1f;
				PlayerPrefs.Save ();


			}
			PlayerPrefs.Save ();
		} else if (PlayerPrefs.GetString ("sound") == "off") {
			soundsContainer.SetActive (false);
			if (Application.loadedLevelName == "MainMenu") {
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 0f;
			}
			if (sound [1].activeInHierarchy) {
				sound [1].SetActive (false);
				sound [0].SetActive (true);
				PlayerPrefs.SetString ("sound", "off");
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 0f;
				PlayerPrefs.Save ();
			}
			PlayerPrefs.Save ();

		}


		Debug.Log ("next=" + GameManager.nextpressed);
		// This runs after both branches with no condition. When sound is on, Update then sees
		// sound[0] active on the next frame and swaps it back to sound[1].
		sound [0].SetActive (true);
	}
	public void RemoveAds(){
	}

	/// <summary>
	/// Increments cam_nmbr first, then enables only the camera at that index and disables the rest.
	/// Once index 2 has been shown, the counter is set to -1, so the next call lands on 0. The
	/// sequence is 1, 2, 0, 1, and so on.
	/// </summary>
	public void SwitchCamera(){
		cam_nmbr++;
		foreach (Camera camera in CrowsCameras) {
			if (camera == CrowsCameras [cam_nmbr]) {
				camera.enabled = true;
			} else {
				camera.enabled = false;
			}
		}

		if (cam_nmbr >= 2) {
			cam_nmbr = -1;
		}
	}


	/// <summary>
	/// Works the same way as SwitchCamera, but uses CrowsCameras2 and cam_nmbr2.
	/// </summary>
	public void SwitchCamera2(){
		cam_nmbr2++;
		foreach (Camera camera in CrowsCameras2) {
			if (camera == CrowsCameras2 [cam_nmbr2]) {
				camera.enabled = true;
			} else {
				camera.enabled = false;
			}
		}

		if (cam_nmbr2 >= 2) {
			cam_nmbr2 = -1;
		}
	}


	/// <summary>
	/// Works the same way as SwitchCamera, but uses CrowsCameras3 and cam_nmbr3.
	/// </summary>
	public void SwitchCamera3(){
		cam_nmbr3++;
		foreach (Camera camera in CrowsCameras3) {
			if (camera == CrowsCameras3 [cam_nmbr3]) {
				camera.enabled = true;
			} else {
				camera.enabled = false;
			}
		}

		if (cam_nmbr3 >= 2) {
			cam_nmbr3 = -1;
		}
	}

	/// <summary>
	/// Spawns a ramp through Hurdle_Generator only while DeadTrigger.rampcount is at or below the
	/// cap for the current scene name. Levels 1 to 10 use caps 3, 5, 6, 7, 8, 9, 10, 11, 12 and 13,
	/// and Levels 11 to 20 repeat those same caps. A scene with any other name does nothing.
	/// </summary>
	public void OnRampButtonClick ()
	{
		if (Application.loadedLevelName == "Level 1") {
			Debug.Log ("level is here" + LevelNum);
			// The comparison is inclusive, so in Level 1 a rampcount of exactly 3 still spawns a
			// ramp, while 4 logs "Ramp Limit Over".
			if (DeadTrigger.rampcount <= 3) {
				Hurdle_Generator.instance.Ramp ();
				// The message reaches player and its children. DontRequireReceiver stops Unity
				// raising an error when no component defines ramptextshow.
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);
				Debug.Log ("ramp genrate");

			} else {
				Debug.Log ("Ramp Limit Over");
			}

		} else if (Application.loadedLevelName == "Level 2") {

			Debug.Log ("level is here" + LevelNum);
			if (DeadTrigger.rampcount <= 5) {
				Debug.Log ("ramp genrate");
				Hurdle_Generator.instance.Ramp ();
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}

		}
		else if (Application.loadedLevelName == "Level 3") {

			Debug.Log ("level is here" + LevelNum);
			Debug.Log("9ddddd for level 3 ramp");
			if (DeadTrigger.rampcount <= 6) {
				Hurdle_Generator.instance.Ramp ();
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);
				Debug.Log ("9ddd   ramp genrate");

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}

		else if (Application.loadedLevelName == "Level 4") {

			Debug.Log ("level is here" + LevelNum);
			Debug.Log("9d one for level 4 ramp");
			if (DeadTrigger.rampcount <= 7) {
				Hurdle_Generator.instance.Ramp ();
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);
				Debug.Log (" 9d tworamp genrate");

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}

		else if (Application.loadedLevelName == "Level 5") {

			if (DeadTrigger.rampcount <= 8) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		} 
		else if (Application.loadedLevelName == "Level 6") {

			if (DeadTrigger.rampcount <= 9) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		} 
		else if (Application.loadedLevelName == "Level 7") {

			if (DeadTrigger.rampcount <= 10) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 8") {

			if (DeadTrigger.rampcount <= 11) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 9") {

			if (DeadTrigger.rampcount <= 12) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 10") {

			if (DeadTrigger.rampcount <= 13) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 11") {

			if (DeadTrigger.rampcount <= 3) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 12") {

			if (DeadTrigger.rampcount <= 5) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 13") {

			if (DeadTrigger.rampcount <= 6) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 14") {

			if (DeadTrigger.rampcount <= 7) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 15") {

			if (DeadTrigger.rampcount <= 8) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 16") {

			if (DeadTrigger.rampcount <= 9) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 17") {

			if (DeadTrigger.rampcount <= 10) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 18") {

			if (DeadTrigger.rampcount <= 11) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 19") {

			if (DeadTrigger.rampcount <= 12) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				player.BroadcastMessage ("ramptextshow", SendMessageOptions.DontRequireReceiver);

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
		else if (Application.loadedLevelName == "Level 20") {

			if (DeadTrigger.rampcount <= 13) {
				Hurdle_Generator.instance.Ramp ();
				Debug.LogError ("ramp genrate");
				// Unlike the other levels, Level 20 writes the counter text directly instead of
				// broadcasting. For example, a rampcount of 4 shows "4/13".
				DeadTrigger.instance.ramptext.text = DeadTrigger.rampcount + "/13";

			} else {
				Debug.Log ("Ramp Limit Over");
			}
		}
	}

	/// <summary>
	/// Saves the chosen level to the "Level" pref before loading "Splash", so the next scene can
	/// read it. The lines after LoadLevel still run within this call.
	/// </summary>
	public void LevelSlection (int Level)
	{
		LevelNum = Level;
		PlayerPrefs.SetInt ("Level", LevelNum);
		Application.LoadLevel ("Splash");
		StoreManager.instance.carSeletion.SetActive (false);
		Debug.Log ("level is"+Level);
		SDKManager.GetInstance().AdShowRequest_Unity(7,2001);
	}

	// Update is called once per frame
	void Update ()
	{
		
		// Mirrors Start's audio setup on every frame, so both music sources follow the pref even
		// when Music has only set musicContainer.
		if (PlayerPrefs.GetString ("music") == string.Empty || PlayerPrefs.GetString ("music") == "on") {
			musicContainer.GetComponent<AudioSource> ().volume = 1f;
			musicContainer1.GetComponent<AudioSource> ().volume = 1f;
			if (Application.loadedLevelName == "MainMenu") {
				music [1].SetActive (true);
				music [0].SetActive (false);
			}
		} else if (PlayerPrefs.GetString ("music") == "off") {
			musicContainer.GetComponent<AudioSource> ().volume = 0f;
			musicContainer1.GetComponent<AudioSource> ().volume = 0f;
			if (Application.loadedLevelName == "MainMenu") {
				music [0].SetActive (true);
				music [1].SetActive (false);
			}

		}
		if (PlayerPrefs.GetString ("sound") == string.Empty || PlayerPrefs.GetString ("sound") == "on") {
			// Only this branch checks soundsContainer for null. The "off" branch uses it directly.
			if (soundsContainer != null) {
				soundsContainer.SetActive (true);
			}
			if (Application.loadedLevelName == "MainMenu") {
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 1f;
			}
			if (sound [0].activeInHierarchy) {
				sound [0].SetActive (false);
				sound [1].SetActive (true);


				PlayerPrefs.SetString ("sound", "on");
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 1f;
				PlayerPrefs.Save ();
			}
		} else if (PlayerPrefs.GetString ("sound") == "off") {
			soundsContainer.SetActive (false);
			if (Application.loadedLevelName == "MainMenu") {
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 0f;
			}
			if (sound [1].activeInHierarchy) {
				sound [1].SetActive (false);
				sound [0].SetActive (true);

				PlayerPrefs.SetString ("sound", "off");
				trainHornSoundContainer.GetComponent<AudioSource> ().volume = 0f;
				PlayerPrefs.Save ();
			}
		}
		// Writes the prefs to storage on every frame.
		PlayerPrefs.Save ();
		// Escape does different things by scene. In Level 1 it toggles pause, but will not pause
		// once BikeAnimation reports failure. In MainMenu, with level selection closed, it closes
		// settings if they are open and otherwise calls Quit to toggle the quit dialog.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Application.loadedLevelName == "Level 1") {
				if (!gamepause.activeInHierarchy && BikeAnimation.instance.isFailed == false) {
					Pause ();

				} else if (gamepause.activeInHierarchy) {
					Resume ();
				}
			} else if (Application.loadedLevelName == "MainMenu" && !levelselectionpanel.activeInHierarchy) {
				if (!soundSetting.activeInHierarchy) {
					Quit ();
				} else if (soundSetting.activeInHierarchy) {
					soundSetting.SetActive (false);
					OnMenuUI ();

				}
			}

		}
		// Keeps exactly one of s1 to s3 active to match "SelectedCar". A value other than 1 to 3
		// leaves them as they were.
		if (PlayerPrefs.GetInt ("SelectedCar") == 1) {
			s1.SetActive (true);
			s2.SetActive (false);
			s3.SetActive (false);

		} else if (PlayerPrefs.GetInt ("SelectedCar") == 2) {
			s1.SetActive (false);
			s2.SetActive (true);
			s3.SetActive (false);
		} else if (PlayerPrefs.GetInt ("SelectedCar") == 3) {
			s1.SetActive (false);
			s2.SetActive (false);
			s3.SetActive (true);
		}

	}

	/// <summary>
	/// Opens the sound settings and hides the main menu. The ad request is sent even if settings
	/// were already open.
	/// </summary>
	public void Setting ()
	{
		if (!soundSetting.activeInHierarchy) {
			soundSetting.SetActive (true);
			mainmenu.SetActive(false);
		}

		SDKManager.GetInstance().AdShowRequest_Unity(7,2001);
	}

	/// <summary>
	/// Shows DeadTrigger's level-failed panel in place of the watchvideo panel.
	/// </summary>
	public void respawncross(){

		DeadTrigger.instance.levelfailed.SetActive (true);
		watchvideo.SetActive (false);
	}
	public void SettingCross ()
	{
		OnMenuUI ();
		soundSetting.SetActive (false);
	}
	public void QuitCross ()
	{
		QuitDialog.SetActive (false);
		OnMenuUI ();
	}
	/// <summary>
	/// Reloads the current scene and sets timeScale back to 1. Time.timeScale is global and
	/// persists across scene loads, so without this a restart from pause would stay frozen at 0.
	/// </summary>
	public void Restart ()
	{
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
		SDKManager.GetInstance().AdShowRequest_Unity(7,2001);
	}

	/// <summary>
	/// Hides the timer and gameplay UI, shows the pause panel, then sets timeScale to 0. That stops
	/// anything scaled by time, such as HurdleMove, which multiplies its step by Time.timeScale.
	/// The ad request uses a different second argument from the other calls.
	/// </summary>
	public void Pause ()
	{
		SDKManager.GetInstance().AdShowRequest_Unity(7,1001);
		Timer.SetActive(false);
		gamepause.SetActive (true);
		gameplay.SetActive (false);
		if (PlayerPrefs.GetString ("music") == string.Empty || PlayerPrefs.GetString ("music") == "on") {
			Debug.Log ("on pause music of ");
		}
		Time.timeScale = 0;
	}

	/// <summary>
	/// Undoes Pause and also turns the IHL objects and the main menu back on.
	/// </summary>
	public void Resume ()
	{
		gameplay.SetActive (true);
		Timer.SetActive(true);
		gamepause.SetActive (false);
		Time.timeScale = 1;
		TurnIHLON ();
		OnMenuUI ();

		SDKManager.GetInstance().AdShowRequest_Unity(7,2001);
	}

	public void Play() {
        // GetInt returns 0 for a missing key, so OnRightButtonClicked runs only on the first Play
        // after install. Setting "qidong" to 1 stops it from repeating.
        if (PlayerPrefs.GetInt("qidong") == 0)
        {
            StoreManager.instance.OnRightButtonClicked();
            PlayerPrefs.SetInt("qidong",1);
            
        }

        SDKManager.GetInstance().AdShowRequest_Unity(7,2001);


		if (!Updatee) {
			
			main.SetActive (false);
			store.SetActive (true);
			StoreManager.instance.carSeletion.SetActive (true);
			menupanel.SetActive (false);

		} else if (Updatee) {
			StoreManager.instance.selectinsurvivalmode();
		}

	}



	/// <summary>
	/// Sets the static flags, which outlive the load of build index 0, and stores Mode 1 before
	/// loading. Start logs nextpressed in the next scene.
	/// </summary>
	public void NextLevelButton ()
	{
		nextpressed = true;
		PlayerPrefs.SetInt ("Mode", 1);
		PlayerPrefs.Save ();
		modeselection = true;
		Application.LoadLevel (0);
		SDKManager.GetInstance().AdShowRequest_Unity(7,2001);
	}

	public void backtomenu ()
	{
		levelselectionpanel.SetActive (false);
	}

	public void backtomain ()
	{
		soundSetting.SetActive (false);
		OnMenuUI ();

	}

	public void Playy(){
		Application.LoadLevel( "Splash");

	}
	public void Home ()
	{
		Application.LoadLevel("MainMenu");
		SDKManager.GetInstance().AdShowRequest_Unity(7,2001);
	}

	public void Exit ()
	{
		Application.Quit ();
		
	}

	/// <summary>
	/// Toggles the quit dialog. Opening it is blocked while the store is active, but closing it is
	/// not.
	/// </summary>
	public void Quit ()
	{
		if (!QuitDialog.activeInHierarchy && !store.activeInHierarchy) {
			QuitDialog.SetActive (true);
			OffMenuUI ();

			mainmenu.SetActive (false);
			StoreManager.instance.carSeletion.SetActive (false);
		} else if (QuitDialog.activeInHierarchy) {
			QuitDialog.SetActive (false);
			OnMenuUI ();
			mainmenu.SetActive (true);
		}
	}

	public void OffMenuUI ()
	{
		foreach (GameObject go in MenuUI) {
		}
	}

	/// <summary>
	/// Activates mainmenu once per MenuUI entry, so if MenuUI is empty the main menu stays as it
	/// is.
	/// </summary>
	public void OnMenuUI ()
	{
		foreach (GameObject go in MenuUI) {
			mainmenu.SetActive (true);
		}
	}

	/// <summary>
	/// Chooses the next state from which icon is active, and does nothing if neither is. Only the
	/// horn volume changes here; Update adds or removes soundsContainer on the next frame.
	/// </summary>
	public void Sound ()
	{
		
		if (sound [0].activeInHierarchy) {
			sound [0].SetActive (false);
			sound [1].SetActive (true);

			PlayerPrefs.SetString ("sound", "on");
			trainHornSoundContainer.GetComponent<AudioSource> ().volume = 1f;
			PlayerPrefs.Save ();

		} else if (sound [1].activeInHierarchy) {
			sound [1].SetActive (false);
			sound [0].SetActive (true);
			PlayerPrefs.SetString ("sound", "off");
			trainHornSoundContainer.GetComponent<AudioSource> ().volume = 0f;
			PlayerPrefs.Save ();

		}

	}

	/// <summary>
	/// Sets only musicContainer's volume. Update brings musicContainer1 into line on the next
	/// frame.
	/// </summary>
	public void Music ()
	{
		
		if (music [0].activeInHierarchy) {
			music [0].SetActive (false);
			music [1].SetActive (true);
			PlayerPrefs.SetString ("music", "on");
			PlayerPrefs.Save ();
			musicContainer.GetComponent<AudioSource> ().volume = 1f;

		} else if (music [1].activeInHierarchy) {
			music [1].SetActive (false);
			music [0].SetActive (true);
			PlayerPrefs.SetString ("music", "off");
			PlayerPrefs.Save ();
			musicContainer.GetComponent<AudioSource> ().volume = 0f;

		}

	}

	/// <summary>
	/// Increments nearMiss, stores it in "Miss" and updates the label. It raises "highMiss" when
	/// the count reaches or passes it. For example, with highMiss 5, the fifth miss rewrites it as
	/// 5 and shows "High Near Miss: 5". The popup is hidden one second later by DisableNearMiss.
	/// </summary>
	public void EnableNearMiss ()
	{
		NearMissAnimation.SetActive (true);
		nearMiss++;
		PlayerPrefs.SetInt ("Miss", nearMiss);
		nearMissText.text = "Near Miss: " + nearMiss;

		if (PlayerPrefs.GetInt ("Miss") >= PlayerPrefs.GetInt ("highMiss")) {
			HighNearMissText.text = "High Near Miss: " + PlayerPrefs.GetInt ("Miss");
			PlayerPrefs.SetInt ("highMiss", PlayerPrefs.GetInt ("Miss"));
		}
		Invoke ("DisableNearMiss", 1f);

	}

	public void DisableNearMiss ()
	{
		NearMissAnimation.SetActive (false);
	}

	public void TurnIHLOFF ()
	{
		foreach (GameObject go in IHL) {
			go.SetActive (false);
		}
	}

	public void TurnIHLON ()
	{
		foreach (GameObject go in IHL) {
			go.SetActive (true);
		}
	}

	/// <summary>
	/// Together with Right, this forms a two-step sequence: Right shows madeby only after Left has
	/// been pressed. LeftFalse and RightFalse both hide it.
	/// </summary>
	public void Left() {
		left = true;
	}
	public void Right() {
		if (left) {
			madeby.SetActive(true);
		}

	}
	public void LeftFalse() {
		madeby.SetActive(false);
	}
	public void RightFalse() {
		madeby.SetActive(false);
	}
	public void Share(){
	}
	public void More(){
	}
}
