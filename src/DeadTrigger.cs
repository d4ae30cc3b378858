/*
 * Runs a level's end states from the player's bike by reacting to trigger and collision tags: it
 * counts ramps, starts hazards, remembers hurdles and checkpoints, and passes or fails the level.
 * A hurdle hit, or the FailedStatus preference set to 1, opens the watch-video prompt, slows or
 * freezes Time.timeScale and starts a real-time countdown. Unless rewardedvideo stops that
 * countdown first, it hides the prompt and calls levelend to show the failure panel. Passing
 * writes UnlockLevel keys and a mode flag to PlayerPrefs, then slows and freezes time. The ADready
 * preference allows one ad request per result, and Update sets it back to 0 after a scaled delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DeadTrigger : MonoBehaviour {

	public bool isTrainCollided;
	/// <summary>
	/// The countdown most recently started by MissionfailedDialogue or a hurdle hit, kept so
	/// rewardedvideo can stop it.
	/// </summary>
	private Coroutine lastroutine;
	/// <summary>
	/// Set by the first instance to wake; later instances leave it unchanged.
	/// </summary>
	public static DeadTrigger instance = null;

	public GameObject levelfailed, levelComplete;
	/// <summary>
	/// Both are set only in OnCollisionEnter and are read in onvideocomplete.
	/// </summary>
	private GameObject checkpoint, hurdel;

	public bool Entered;
	public Hurdle_Generator name;
	public GameObject levelName;
	/// <summary>
	/// Copy of GameManager.instance.LevelNum taken in Start; it is only logged.
	/// </summary>
	public int i;
	public GameObject traincall;
	public GameObject train1call;
	public GameObject stop;
	public GameObject stop1;
	public GameObject stop2;
	public GameObject fireworks;
	public GameObject Cemara;
	public Text jumpOverText;
	public int jumpOverCount;
	public Text dollarstxt;
	public int dollarscount;
	public Text ramptext;
	/// <summary>
	/// Static, so every instance shares one count; Start resets it to 1, and each ramp1 trigger
	/// adds one.
	/// </summary>
	public static int rampcount;
	
	void Awake(){
		if (instance == null) {
			instance = this;
		}
	}


	void Start () {
		// Parents the camera object to the Player-tagged object so it follows the bike when
		// OnTriggerEnter shows it.
		Cemara.transform.parent = GameObject.FindGameObjectWithTag ("Player").transform;
		rampcount = 1;
		traincall = GameObject.Find("Train 2");
		train1call = GameObject.Find ("Train");
		i = GameManager.instance.LevelNum;

		Entered = false;
		isTrainCollided=false;

	}


	void Update(){
		if (PlayerPrefs.GetInt ("ADready") == 1) {
			// While the flag stays 1, a new delayed ReadyAD call is queued every frame; the first
			// one to fire sets it to 0 and ends the queuing. With Time.timeScale at 0 none fire
			// until time runs again.
			Invoke ("ReadyAD", 3);
		}

		// The flag is cleared even when MissionfailedDialogue does nothing because the bike is
		// still moving, so each raise of the flag gets one check.
		if (PlayerPrefs.GetInt ("FailedStatus") == 1) {
			MissionfailedDialogue ();
			PlayerPrefs.SetInt ("FailedStatus", 0);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Shows rampcount over the scene's ramp total, picked by scene name; for example "Level 2"
	/// with rampcount 3 shows "3/5". Levels 11 to 20 reuse the totals of levels 1 to 10, and a
	/// scene not listed leaves the text unchanged.
	/// </summary>
	public void ramptextshow()
	{

		if (Application.loadedLevelName == "Level 1") {
			Debug.Log ("Ramp coount comngg oneone 9d");
			ramptext.text = rampcount + "/3";
		} 
		else if (Application.loadedLevelName == "Level 2") {
			Debug.Log ("Ramp coount comngg two two 9d");
			ramptext.text = rampcount + "/5";
		}
		else if (Application.loadedLevelName =="Level 3") {
			Debug.Log ("Ramp coount comngg 33");
			ramptext.text = rampcount + "/6";
		} 
		else if (Application.loadedLevelName == "Level 4" || GameManager.instance.LevelNum == 4) {
			Debug.Log ("Ramp coount comngg 44444444444444444  9d");
			ramptext.text = rampcount + "/7";
		}
		else if (Application.loadedLevelName == "Level 5") {
			Debug.Log ("Ramp coount comngg 99999999999d");
			ramptext.text = rampcount + "/8";
		}
		else if (Application.loadedLevelName == "Level 6") {
			ramptext.text = rampcount + "/9";
		}

		else if (Application.loadedLevelName == "Level 7") 
		{
			ramptext.text = rampcount + "/10";
		}
		else if (Application.loadedLevelName == "Level 8") 
		{
			ramptext.text = rampcount + "/11";
		}
		else if (Application.loadedLevelName == "Level 9") 
		{
			ramptext.text = rampcount + "/12";
		}
		else if (Application.loadedLevelName == "Level 10") 
		{
			ramptext.text = rampcount + "/13";
		}

		else if (Application.loadedLevelName == "Level 11") 
		{
			ramptext.text = rampcount + "/3";
		}
		else if (Application.loadedLevelName == "Level 12") 
		{
			ramptext.text = rampcount + "/5";
		}
		else if (Application.loadedLevelName == "Level 13") 
		{
			ramptext.text = rampcount + "/6";
		}

		else if (Application.loadedLevelName == "Level 14") 
		{
			ramptext.text = rampcount + "/7";
		}
		else if (Application.loadedLevelName == "Level 15") 
		{
			ramptext.text = rampcount + "/8";
		}
		else if (Application.loadedLevelName == "Level 16") 
		{
			ramptext.text = rampcount + "/9";
		}
		else if (Application.loadedLevelName == "Level 17") 
		{
			ramptext.text = rampcount + "/10";
		}
		else if (Application.loadedLevelName == "Level 18") 
		{
			ramptext.text = rampcount + "/11";
		}
		else if (Application.loadedLevelName == "Level 19") 
		{
			ramptext.text = rampcount + "/12";
		}
		else if (Application.loadedLevelName == "Level 20") 
		{
			ramptext.text = rampcount + "/13";
		}
	
	
	}
	/// <summary>
	/// Waits anidelay seconds of real time, then closes the prompt and fails the level. Real time
	/// is used because the callers set Time.timeScale to 0 or 0.4, which would stall or stretch a
	/// scaled wait. The outer loop runs once because of the break.
	/// </summary>
	IEnumerator respawn(float anidelay)
	{
		while (true)
		{
			float pauseEndTime = Time.realtimeSinceStartup + anidelay;
			while (Time.realtimeSinceStartup < pauseEndTime)
			{
				// Waits one frame per check.
				yield return 0;
			}
			Debug.Log("hide");
			// The prompt must be hidden before levelend, because levelend does nothing while the
			// prompt is active.
			GameManager.instance.watchvideo.SetActive(false);
			levelend();
			Debug.Log("level faileds ads");
			break;
		}
	}


	/// <summary>
	/// Does the same as the end of respawn at once, without the delay.
	/// </summary>
	private void watchvideocall()
	{
		GameManager.instance.watchvideo.SetActive(false);
		levelend();
		Debug.Log("level faileds ads");
	}

	public void novideo()
	{
		 
		GameManager.instance.watchvideo.SetActive(false);
		levelend();
		Debug.Log("level faileds ads");
	}

	/// <summary>
	/// Acts only once the bike is nearly stopped (speed 0.5 or less). The prompt is opened and the
	/// 5-second countdown started only when it is not already showing, but FailAdsShow is counted
	/// each time this runs with the speed that low, while RemoveAllAds is 0.
	/// </summary>
	void MissionfailedDialogue()
	{
		if (RCCCarControllerV2.instance.speed <= 0.5f) 
		{
			if (!GameManager.instance.watchvideo.activeSelf) {
				GameManager.instance.watchvideo.SetActive (true);
				GameManager.instance.gameplay.SetActive (false);
				// Freezes game time; respawn still counts down because it measures real time.
				Time.timeScale = 0f;

				lastroutine = StartCoroutine (respawn (5));
			}

			if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
				PlayerPrefs.SetInt ("FailAdsShow", PlayerPrefs.GetInt ("FailAdsShow") + 1);
			}
		}
	}



	public void rewardedvideo()
	{
		// The prompt's respawn coroutine is stopped too, so it cannot call levelend later.
		CancelInvoke ("watchvideocall");
		StopCoroutine (lastroutine);
		GameManager.instance.watchvideo.SetActive (false);
		// Hides the failure panel as well, in case levelend already showed it.
		levelfailed.SetActive (false);
		Debug.Log ("rewarded video play");
		
	}

	/// <summary>
	/// Shows the failure panel unless the level-complete panel or the watch-video prompt is
	/// showing, so a finished level cannot also fail. Each time the panel is shown, FailAdsShow
	/// goes up by one when RemoveAllAds is 0.
	/// </summary>
	public void levelend()
	{
		if (!levelComplete.activeSelf)
		{
		if(!GameManager.instance.watchvideo.activeSelf)
			
		{
				print ("level faileddddddddddddddd");
			
			
			levelfailed.SetActive(true);

			if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
				PlayerPrefs.SetInt ("FailAdsShow", PlayerPrefs.GetInt ("FailAdsShow") + 1);
			}
        }

		}
	}

	/// <summary>
	/// Does nothing once the failure panel is showing. The ad request goes out only when ADready is
	/// 0, and setting it to 1 keeps a second result from requesting again until ReadyAD runs.
	/// </summary>
	public void passlevel()
	{
		if (!levelfailed.activeSelf) {

			if (PlayerPrefs.GetInt("ADready") == 0)
			{
				PlayerPrefs.SetInt("ADready", 1);
				SDKManager.GetInstance().AdShowRequest_Unity(7, 1001);
			}

			levelComplete.SetActive (true);	
			GameManager.instance.gameplay.SetActive (false);
			// Invoke counts scaled time, so at 0.4 the 3-second StopGame delay lasts about 7.5
			// real seconds of slow motion before time freezes.
			Time.timeScale = 0.4f;
			Invoke ("StopGame", 3f);
            StoreManager.instance.AddCash ();

			if (PlayerPrefs.GetInt ("RemoveAllAds") == 0) {
				PlayerPrefs.SetInt ("CompleteAdsShow", PlayerPrefs.GetInt ("CompleteAdsShow") + 1);
			}


		}
	}
	public void stopcam()
	{
		Cemara.SetActive (false);
	}
	/// <summary>
	/// Each tag is tested on its own, so one collider could match more than one branch only if its
	/// tag matched more than one string.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "ramp1") 
		{
			Debug.Log("Count"+rampcount);
			// rampcount starts at 1, so after the first ramp1 trigger ramptextshow would read
			// "2/…".
			rampcount = rampcount  + 1;
		}
		if (other.gameObject.tag == "Wall") {
			print ("Enter: " + other.gameObject.name);
			Entered = true;
		}
		if (other.gameObject.tag == "DeadTrigger" ) {
			print ("DEAD!!!");
			BikeAnimation.instance.Dead();
		}
		if (other.gameObject.tag == "camera") {
			Cemara.SetActive (true);
			// Invoke counts scaled time, so under a slowed time scale the camera stays on for
			// longer than 2 real seconds.
			Invoke ("stopcam", 2f);
		}
		if (other.gameObject.tag == "fortrain1call") {
			
			// Starts the train's animation by switching on its Animator; train1call is looked up
			// by name in Start.
			train1call.GetComponent<Animator> ().enabled = true;
		}

	}

	void OnTriggerExit(Collider other)
	{


		Debug.LogError (i + "LVL1");

		if (other.gameObject.tag == "DemoTrainCollider") {
			isTrainCollided=true;
		}

		if (other.gameObject.tag == "stop") {
			stop.SetActive (true);
		}

		if (other.gameObject.tag == "stop1") {
			stop1.SetActive (true);
		}
		if (other.gameObject.tag == "stop2") {
			stop2.SetActive (true);
		}

		// For levels 1 to 10, leaving the levelcomplete trigger calls passlevel, then sets every
		// UnlockLevel key from 2 to one past the current level to its own number, and sets
		// Survival to 1. For example, level 3 writes UnlockLevel2=2, UnlockLevel3=3 and
		// UnlockLevel4=4. Level 10 writes only up to UnlockLevel10. The keys are written even if
		// passlevel returned early because the failure panel was showing.
		if (PlayerPrefs.GetInt ("Level") == 1) 
		{
			Debug.LogError ("level 1 selected");
			if (other.gameObject.tag == "levelcomplete") 
			{
				
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 2) {
			Debug.LogError ("level 2 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 3) {
			Debug.LogError ("level 3 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 4) {
			Debug.LogError ("level 4 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 5) {
			Debug.LogError ("level 5 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("UnlockLevel6", 6);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}

		} else if (PlayerPrefs.GetInt ("Level") == 6) {
			Debug.LogError ("level 6 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("UnlockLevel6", 6);
				PlayerPrefs.SetInt ("UnlockLevel7", 7);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 7) {
			Debug.LogError ("level 7 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("UnlockLevel6", 6);
				PlayerPrefs.SetInt ("UnlockLevel7", 7);
				PlayerPrefs.SetInt ("UnlockLevel8", 8);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 8) {
			Debug.LogError ("level 8 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("UnlockLevel6", 6);
				PlayerPrefs.SetInt ("UnlockLevel7", 7);
				PlayerPrefs.SetInt ("UnlockLevel8", 8);
				PlayerPrefs.SetInt ("UnlockLevel9", 9);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 9) {
			Debug.LogError ("level 9 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("UnlockLevel6", 6);
				PlayerPrefs.SetInt ("UnlockLevel7", 7);
				PlayerPrefs.SetInt ("UnlockLevel8", 8);
				PlayerPrefs.SetInt ("UnlockLevel9", 9);
				PlayerPrefs.SetInt ("UnlockLevel10", 10);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 10) {
			Debug.LogError ("level 10 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel2", 2);
				PlayerPrefs.SetInt ("UnlockLevel3", 3);
				PlayerPrefs.SetInt ("UnlockLevel4", 4);
				PlayerPrefs.SetInt ("UnlockLevel5", 5);
				PlayerPrefs.SetInt ("UnlockLevel6", 6);
				PlayerPrefs.SetInt ("UnlockLevel7", 7);
				PlayerPrefs.SetInt ("UnlockLevel8", 8);
				PlayerPrefs.SetInt ("UnlockLevel9", 9);
				PlayerPrefs.SetInt ("UnlockLevel10", 10);
				PlayerPrefs.SetInt ("Survival", 1);
				PlayerPrefs.Save();
			}
		}



		// A separate if chain for levels 11 to 20: it writes UnlockLevel12 up to one past the
		// current level, and Stunt=1 in place of Survival. Level 11 writes only UnlockLevel12, and
		// level 20 stops at UnlockLevel20.
		if (PlayerPrefs.GetInt ("Level") == 11) {
			Debug.LogError ("level 11 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				Debug.LogError("next level unlock");
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 12) {
			Debug.LogError ("level 12 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 13) {
			Debug.LogError ("level 13 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				Debug.LogError("level 14 unlock done");
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}

		} else if (PlayerPrefs.GetInt ("Level") == 14) {
			Debug.LogError ("level 14 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 15) {
			Debug.LogError ("level 15 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("UnlockLevel16", 16);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 16) {
			Debug.LogError ("level 16 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("UnlockLevel16", 16);
				PlayerPrefs.SetInt ("UnlockLevel17", 17);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}

		} else if (PlayerPrefs.GetInt ("Level") == 17) {
			Debug.LogError ("level 17 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("UnlockLevel16", 16);
				PlayerPrefs.SetInt ("UnlockLevel17", 17);
				PlayerPrefs.SetInt ("UnlockLevel18", 18);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt ("Level") == 18) {
			Debug.LogError ("level 18 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("UnlockLevel16", 16);
				PlayerPrefs.SetInt ("UnlockLevel17", 17);
				PlayerPrefs.SetInt ("UnlockLevel18", 18);
				PlayerPrefs.SetInt ("UnlockLevel19", 19);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}


		} else if (PlayerPrefs.GetInt ("Level") == 19) {
			Debug.LogError ("level 19 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("UnlockLevel16", 16);
				PlayerPrefs.SetInt ("UnlockLevel17", 17);
				PlayerPrefs.SetInt ("UnlockLevel18", 18);
				PlayerPrefs.SetInt ("UnlockLevel19", 19);
				PlayerPrefs.SetInt ("UnlockLevel20", 20);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}

		} else if (PlayerPrefs.GetInt ("Level") == 20) {
			Debug.LogError ("level 10 selected");
			if (other.gameObject.tag == "levelcomplete") {
				passlevel ();
				PlayerPrefs.SetInt ("UnlockLevel12", 12);
				PlayerPrefs.SetInt ("UnlockLevel13", 13);
				PlayerPrefs.SetInt ("UnlockLevel14", 14);
				PlayerPrefs.SetInt ("UnlockLevel15", 15);
				PlayerPrefs.SetInt ("UnlockLevel16", 16);
				PlayerPrefs.SetInt ("UnlockLevel17", 17);
				PlayerPrefs.SetInt ("UnlockLevel18", 18);
				PlayerPrefs.SetInt ("UnlockLevel19", 19);
				PlayerPrefs.SetInt ("UnlockLevel20", 20);
				PlayerPrefs.SetInt ("Stunt", 1);
				PlayerPrefs.Save();
			}
		}
	}


	void OnCollisionEnter(Collision other)
	{
		

		// A hurdle is ignored once the failure panel is showing. Otherwise it is stored for
		// onvideocomplete, and the prompt opens with time slowed to 0.4.
		if (other.gameObject.tag == "hurdel" && !(levelfailed.activeSelf)) {
			hurdel = other.gameObject;
			print ("ok: " + other.gameObject.name);
			Debug.LogError ("collied with hurdel");
			GameManager.instance.watchvideo.SetActive (true);
			GameManager.instance.gameplay.SetActive (false);
			Time.timeScale = 0.4f;
			// At 0.4 time scale the 2 scaled seconds last about 5 real seconds, about when the
			// 5-second real-time countdown ends.
			Invoke ("stop_game", 2f);
			// Overwrites any earlier countdown handle, so rewardedvideo can stop only the newest
			// one.
			lastroutine = StartCoroutine (respawn (5));
		}
		if (other.gameObject.tag == "checkPoint") {
			print ("ok: " + other.gameObject.name);
			checkpoint = other.gameObject;
		}
		// Fails the level at once, with no video prompt. It sends the same one-time ad request as
		// passlevel, shows the panel and slows time to 0.3. levelend then counts FailAdsShow if
		// the prompt is hidden and the level-complete panel is not showing.
		if (other.gameObject.tag == "gameover") {

			if (PlayerPrefs.GetInt("ADready") == 0)
			{
				PlayerPrefs.SetInt("ADready", 1);
				SDKManager.GetInstance().AdShowRequest_Unity(7, 1001);
			}
			levelfailed.SetActive (true);
			Time.timeScale = 0.3f;
			GameManager.instance.gameplay.SetActive (false);
			levelend ();
			Debug.Log ("level failed ads printed");
			// At 0.3 time scale this delay lasts about 10 real seconds before time freezes.
			Invoke ("StopGame", 3f);

		}  
	}
	/// <summary>
	/// Allows the next level result to request an ad again; Update schedules this call while
	/// ADready is 1.
	/// </summary>
	public void ReadyAD()
	{
		PlayerPrefs.SetInt ("ADready", 0);
		Debug.LogError("结算广告重置");
	}
	public void reloadlevel()
	{
			Application.LoadLevel (Application.loadedLevel);
			// Time.timeScale is global and stays set across scene loads, so it is set back to 1
			// here after a freeze or slow motion.
			Time.timeScale = 1;
	}

	void StopGame()
	{
		Time.timeScale = 0f;
		
	}
	void stop_game(){
		Time.timeScale = 0f;
	}
	/// <summary>
	/// Clears the last hurdle hit and the last checkpoint touched and resumes at normal speed. Both
	/// fields are assigned only in OnCollisionEnter, so a hurdle must have been hit before this
	/// runs; a checkpoint that was never touched is skipped.
	/// </summary>
	public void onvideocomplete(){
		levelfailed.SetActive(false);
		Time.timeScale = 1f;
		if (checkpoint != null)
			checkpoint.SetActive(false);
		hurdel.SetActive(false);
	}

}
