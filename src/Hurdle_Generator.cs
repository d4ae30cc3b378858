/*
 * Places three starting cars, spawns a ramp in front of the bike on request, and runs a one-time
 * demo ramp sequence. Awake moves the start cars to random depths between marker objects in two
 * named levels and registers the static instance. Start resets the ramp flags and enables the ramp
 * button only once the "demo" preference reads "played". Ramp (from the UI, or from Space in the
 * Windows editor) spawns a short-lived ramp while either ground trigger reports grounded. It then
 * blocks further ramps until CameraSwitchBack runs two seconds later. In demo mode it also spawns
 * a farther ramp, shrinks and animates Train, hands control to the bike and records the demo as
 * played. RestBike clears both ramp flags, freezes the bike and shows the rest panel.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.UI;
// ReSharper disable InconsistentNaming
public class Hurdle_Generator : MonoBehaviour
{
	//Refrences
	public static Hurdle_Generator instance;
	public bool RampPressed;
	public GameObject RampPanal;
	public GameObject RestPanel;
	public GameObject Train;
	public bool isReseted;
	
	public GameObject[] hurdles;
	public GameObject ramp;
	public Vector3 spawnValues;
	public Transform spawnPos1;
	public Transform spawnPos2;
	public Transform bike;
	public GameObject RampGeneratorImage;
	public bool Ramping;

	//Hurdle Generation Parameters
	public float spawnWait;
	public float spawnMostWait;
	public float spawnLeastWait;
	public int startWait;
	public bool stop;
	 public bool rampPressed;

	//RampCall
	public GameObject RampImage;

	//**Starting cars Manipulations**\\
	//cars
	public GameObject[] StartCars;
	//their posotions
	public GameObject[] StartCarsPos;



	public float HurdleDestroyTime;
	private GameObject biker;
	private int randHurdle;
	
	void Awake()
	{
        // Only these two scene names reposition the start cars; x and y are fixed, and each z is
        // random between a pair of markers, so StartCars needs at least 3 entries and StartCarsPos
        // at least 6.
        if (Application.loadedLevelName == "Level 1" || Application.loadedLevelName == "Level 2")
        {
            StartCars[0].transform.position = new Vector3(-76.4f, -3.5f, Random.Range(StartCarsPos[0].transform.position.z, StartCarsPos[1].transform.position.z));
            StartCars[1].transform.position = new Vector3(-85f, -3.5f, Random.Range(StartCarsPos[2].transform.position.z, StartCarsPos[3].transform.position.z));
            StartCars[2].transform.position = new Vector3(-95f, -3.5f, Random.Range(StartCarsPos[4].transform.position.z, StartCarsPos[5].transform.position.z));
        }

		// The first instance to wake stays registered; a later copy still runs, but other scripts
		// reach only the first one through instance.
		if (instance == null)
		{
			instance = this;
		}
		// GameObject.Find returns null when no active object is named "car".
		biker = GameObject.Find("car");
		
	}

    private void Start ()
    {
		RampPressed = false;
		rampPressed = false;
	    isReseted = false;
		// A missing key does not equal "played", so on a first run the ramp button stays disabled
		// until the demo branch of Ramp writes the key.
		if(PlayerPrefs.GetString("demo") =="played")
		{
			RampImage.GetComponent<Button>().enabled = true;
		}
		else
		{
			RampImage.GetComponent<Button>().enabled = false;
		}
		Ramping = false;
    }

	void Update()
	{
        // Rerolled every frame within [spawnLeastWait, spawnMostWait], so a reader gets a fresh
        // random value each frame.
        spawnWait = Random.Range(spawnLeastWait, spawnMostWait);
		// The keyboard shortcut exists only in the Windows editor; on other platforms Ramp is
		// reached only through whatever calls it, such as the UI button.
		if (Application.platform == RuntimePlatform.WindowsEditor)

		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				Ramp();
			}
		}
	}
	


	public void Ramp()
	{
		// An exact comparison, so ramps are refused whenever time is paused (0) or scaled to any
		// other value.
		if (Time.timeScale == 1)
		{

			// Ramp spawn point, worked: a bike at (0, 0, 5) gives a ramp at (10, -1, 5).
			Vector3 pos = bike.transform.position;
			pos.x += 10;
			pos.y -= 1;
			// GroundTrigger2 is consulted only when GroundTrigger1 is not grounded. Lower-case
			// rampPressed acts as the cooldown: it is set here and cleared by CameraSwitchBack
			// through a string-named Invoke, so renaming that method would leave ramps locked.
			if (GroundTrigger1.instance.isGrounded && !rampPressed)
			{
				if (BikeControl.instance)
				{
					GameObject rampclone;
					rampclone = Instantiate(ramp, pos, ramp.transform.rotation);
					rampPressed = true;
			
					Invoke("CameraSwitchBack", 2.0f);
					// The ramp lives 5 seconds, while the cooldown ends after 2, so a second ramp
					// can be spawned while the first still exists.
					Destroy (rampclone, 5.0f);
				}
			}

			else if (GroundTrigger2.instance.isGrounded && !rampPressed)
			{
				if (BikeControl.instance)
				{
					GameObject rampclone;
					rampclone = Instantiate(ramp, pos, ramp.transform.rotation);
					rampPressed = true;
					Invoke("CameraSwitchBack", 2.0f);

					Destroy (rampclone, 5.0f);
				}
				
			}
			// The demo block runs whether or not a normal ramp was spawned above, and it places
			// its own ramp 30 ahead and 1.2 below the bike.
			if (Demo.instance.demo)
			{
				// Upper-case RampPressed is separate from the cooldown flag; it is set only here
				// and cleared in Start and RestBike.
				if (!RampPressed)
				{
					RampPressed = true;
					print("here");
					
				}
				RampPanal.SetActive(false);
				RampImage.GetComponent<Button>().enabled = true;

				Vector3 Bikepos = bike.transform.position;
				Bikepos.x += 30;
				Bikepos.y -= 1.2f;

				// Each demo pass shrinks Train by 0.22 on every axis, e.g. a scale of 1 becomes
				// 0.78.
				Vector3 scale = Train.transform.localScale;
				scale.x -= 0.22f;
				scale.y -= 0.22f;
				scale.z -= 0.22f;
				Train.transform.localScale = scale;
				
				Instantiate(ramp, Bikepos, ramp.transform.rotation);
				BikeControl.instance.activeControl = true;
				Demo.instance.Bike.GetComponent<Rigidbody>().isKinematic = false;
				
				Train.GetComponent<Animator>().enabled = true;
				Train.GetComponent<Animator>().speed = 0.4f;
				
				// Clearing demo makes this block run once, and saving "played" makes Start enable
				// the ramp button on later loads.
				Demo.instance.demo = false;
				PlayerPrefs.SetString("demo", "played");
			}
		}
	}
	/// <summary>
	/// Undoes the ramp state and freezes the demo bike by disabling control and making its
	/// rigidbody kinematic before showing the rest panel.
	/// </summary>
	public void RestBike()	
	{
		RampPressed = false;
		rampPressed = false;
		BikeControl.instance.activeControl = false;
		Demo.instance.Bike.GetComponent<Rigidbody>().isKinematic = true;
		RestPanel.SetActive(true);
	}
	/// <summary>
	/// Restores the camera mode saved under "switch" (GetInt gives 0 when unset) and reopens the
	/// ramp cooldown; it is invoked by name from Ramp and from RampTrigger.
	/// </summary>
	public void CameraSwitchBack(){
			BikeCamera.instance.Switch = PlayerPrefs.GetInt ("switch");
		rampPressed = false;
	}
}
