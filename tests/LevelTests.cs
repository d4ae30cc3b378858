/*
 * Drives one level scene at a time through scripted input lines, then checks scene objects, static
 * counters, time scale and saved preferences after each step. Most tests call Played first, which
 * marks the demo as already seen before loading level 1, so the tutorial path stays out of the
 * way; Job16 and Job18 load without it to check that path. Timing asserts bracket each delayed
 * change by waiting just short of it and then just past it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 16-34: a level.
public class LevelTests : Game
{
	/// <summary>
	/// Setting the demo key before loading makes the level start as already seen; Job16 shows this
	/// leaves demoCollider disabled and the ramp button enabled, the reverse of a first load.
	/// </summary>
	static void Played ()
	{
		PlayerPrefs.SetString ("demo", "played");
		Level (1);
	}

	[Fact]
	public void Job16_LevelStart ()
	{
		// The saved selection decides which player bike object is active, so value 3 must show
		// PlayerCar3.
		PlayerPrefs.SetInt ("SelectedCar", 3);
		Level (1);
		Assert.True (On ("PlayerCar3"));
		Assert.Equal (-76.4f, O ("StartCars0").transform.position.x);
		Assert.Same (O ("car").transform, O ("Cemara").transform.parent);
		// Expects the static ramp counter at 1 right after a load, whatever an earlier test left
		// in it.
		Assert.Equal (1, DeadTrigger.rampcount);
		Assert.False (C<Button> ("RampImage").enabled);
		// The three waits sample the tilt hint before it shows, while it shows and after it hides:
		// hidden at 1.5 seconds, visible at 2.5, hidden again at 6.5.
		Do ("wait 1.5");
		Assert.False (On ("tiltDemo"));
		Do ("wait 1");
		Assert.True (On ("tiltDemo"));
		Do ("wait 4");
		Assert.False (On ("tiltDemo"));
		Assert.True (C<BoxCollider> ("demoCollider").enabled);
		// Loading level 1 again with the demo marked played must flip both the demo collider and
		// the ramp button.
		Played ();
		Assert.False (C<BoxCollider> ("demoCollider").enabled);
		Assert.True (C<Button> ("RampImage").enabled);
	}

	[Fact]
	public void Job17_RampButton ()
	{
		Played ();
		// Before the bike has entered a ground trigger, the ramp button does nothing.
		Do ("click GameManager OnRampButtonClick");
		Assert.Equal (0, Count ("ramp(Clone)"));
		// Two clicks in a row after GroundTrigger1 still give one ramp; the position is compared
		// through ToString, which compares rounded components rather than exact floats, and level
		// 1 shows 1/3.
		Do ("enter car GroundTrigger1", "click GameManager OnRampButtonClick", "click GameManager OnRampButtonClick");
		Assert.Equal (1, Count ("ramp(Clone)"));
		Assert.Equal (new Vector3 (10, 0, 0).ToString (), O ("ramp(Clone)").transform.position.ToString ());
		Assert.Equal ("1/3", Text ("ramptext"));
		// After 2 seconds a second click is accepted, and 3 seconds later the count is back to one
		// ramp.
		Do ("wait 2", "click GameManager OnRampButtonClick");
		Assert.Equal (2, Count ("ramp(Clone)"));
		Do ("wait 3");
		Assert.Equal (1, Count ("ramp(Clone)"));
	}

	[Fact]
	public void Job18_TutorialRamp ()
	{
		// Loaded without Played, so the tutorial path runs: GroundTrigger2 and one click give two
		// ramps, one at x = 30, the train is scaled and slowed, control is handed to the player
		// and the demo key is saved as played.
		Level (1);
		Do ("enter car GroundTrigger2", "click GameManager OnRampButtonClick");
		Assert.Equal (2, Count ("ramp(Clone)"));
		Assert.Contains (Engine.objects, o => o.name == "ramp(Clone)" && o.transform.position.x == 30);
		Assert.Equal (0.78f, O ("Train").transform.localScale.y, 3);
		Assert.True (C<Animator> ("Train").enabled);
		Assert.Equal (0.4f, C<Animator> ("Train").speed);
		Assert.True (C<Button> ("RampImage").enabled);
		Assert.True (BikeControl.instance.activeControl);
		Assert.False (C<Rigidbody> ("car").isKinematic);
		Assert.Equal ("played", PlayerPrefs.GetString ("demo"));
	}

	[Fact]
	public void Job19_RampCounting ()
	{
		Played ();
		// Entering ramp1 adds one to the static counter, taking it from 1 to 2.
		Do ("enter car ramp1");
		Assert.Equal (2, DeadTrigger.rampcount);
	}

	[Fact]
	public void Job20_RampStartZone ()
	{
		Played ();
		BikeControl bike = C<BikeControl> ("car");
		// Control is switched on first so that the later false assert shows RampStart turning it
		// off.
		bike.activeControl = true;
		// The saved camera choice 3 is what the camera returns to 2 seconds after the zone has
		// forced view 1.
		PlayerPrefs.SetInt ("switch", 3);
		Do ("enter car RampStart");
		Assert.Equal (1, BikeCamera.instance.Switch);
		Assert.Equal (0f, bike.bikeSetting.maxSteerAngle);
		Assert.Equal (0f, bike.bikeSetting.LimitForwardSpeed);
		Assert.False (bike.activeControl);
		Assert.Equal (2000f, C<Rigidbody> ("car").mass);
		Do ("wait 2");
		Assert.Equal (3, BikeCamera.instance.Switch);
		// Control comes back between 1.5 and 2 seconds after leaving the zone, together with
		// steering 40, speed limit 100 and mass 5000.
		Do ("exit car RampStart", "wait 1.5");
		Assert.False (bike.activeControl);
		Do ("wait 0.5");
		Assert.True (bike.activeControl);
		Assert.Equal (40f, bike.bikeSetting.maxSteerAngle);
		Assert.Equal (100f, bike.bikeSetting.LimitForwardSpeed);
		Assert.Equal (5000f, C<Rigidbody> ("car").mass);
	}

	[Fact]
	public void Job21_Finish ()
	{
		Played ();
		// Leaving the levelcomplete trigger finishes the level: panels swap, time slows to 0.4,
		// 500 is added to an empty balance, level 2's unlock value and a Survival flag are saved,
		// and time stops by 7.6 seconds.
		Do ("exit car levelcomplete");
		Assert.True (On ("levelComplete") && !On ("gameplay"));
		Assert.Equal (0.4f, Time.timeScale);
		Assert.Equal (500, Int ("TOTAL_CASH"));
		Assert.Equal (2, Int ("UnlockLevel2"));
		Assert.Equal (1, Int ("Survival"));
		Do ("wait 7.6");
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void Job22_NextLevel ()
	{
		Played ();
		// NextLevelButton loads the main menu at the survival list with level 2 open and time back
		// at 1.
		Do ("exit car levelcomplete", "click GameManager NextLevelButton");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.True (On ("levelselectionpanel") && !On ("LockLevelBtn2"));
		Assert.True (C<Button> ("Interect2").interactable);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Job23_HurdleHit ()
	{
		Played ();
		// A hurdle hit opens the watch-video prompt at scale 0.4; the 4.9 and 0.2 second waits
		// bracket the 5 second mark at which it gives way to the failed panel and time stops.
		Do ("hit car hurdel");
		Assert.True (On ("watchvideo") && !On ("gameplay"));
		Assert.Equal (0.4f, Time.timeScale);
		Do ("wait 4.9");
		Assert.True (On ("watchvideo") && !On ("levelfailed"));
		Do ("wait 0.2");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (!On ("watchvideo") && On ("levelfailed"));
	}

	[Fact]
	public void Job24_WatchVideoAnswers ()
	{
		Played ();
		// Declining shows the failed panel, and a completed video then clears it, restores time
		// and hides the hurdle and checkpoint that were hit.
		Do ("hit car checkPoint", "hit car hurdel", "click car novideo");
		Assert.True (!On ("watchvideo") && On ("levelfailed"));
		Do ("click car onvideocomplete");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (On ("levelfailed") || On ("hurdel") || On ("checkPoint"));
		// respawncross brings the failed panel back; a crash then reopens the prompt, which
		// rewardedvideo closes.
		Do ("click GameManager respawncross");
		Assert.True (On ("levelfailed"));
		Do ("enter car DeadTrigger");
		Assert.True (On ("watchvideo"));
		Do ("click car rewardedvideo");
		Assert.False (On ("watchvideo") || On ("levelfailed"));
		// On a fresh load, after a rewarded video the failed panel that the prompt would bring up
		// at 5 seconds never appears, even 6 seconds on.
		Played ();
		Do ("hit car hurdel", "click car rewardedvideo", "click car onvideocomplete", "wait 6");
		Assert.False (On ("hurdel") || On ("levelfailed"));
	}

	[Fact]
	public void Job25_Crash ()
	{
		Played ();
		// A crash freezes time at once, unlike the hurdle hit, and escape must not open the pause
		// panel over the prompt; the prompt still gives way to the failed panel within 5 seconds
		// at scale 0.
		Do ("enter car DeadTrigger");
		Assert.True (BikeAnimation.instance.isFailed);
		Assert.True (On ("watchvideo") && !On ("gameplay"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (0, Int ("FailedStatus"));
		Do ("key escape");
		Assert.False (On ("gamepause"));
		Do ("wait 5");
		Assert.True (!On ("watchvideo") && On ("levelfailed"));
	}

	[Fact]
	public void Job26_GameOverZone ()
	{
		Played ();
		// The gameover zone goes straight to the failed panel at scale 0.3, writes the ad request
		// line and has stopped time within 10 seconds.
		Do ("hit car gameover");
		Assert.True (On ("levelfailed") && !On ("gameplay"));
		Assert.Equal (0.3f, Time.timeScale);
		Assert.True (Said ("ad request 7 1001"));
		Do ("wait 10");
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void Job27_PauseResume ()
	{
		Played ();
		// Pause and resume swap the gameplay and timer panels against the pause panel and set time
		// to 0 and 1; escape toggles the pause panel the same way.
		Do ("click GameManager Pause");
		Assert.True (On ("gamepause") && !On ("gameplay") && !On ("Timer"));
		Assert.Equal (0f, Time.timeScale);
		Do ("click GameManager Resume");
		Assert.True (!On ("gamepause") && On ("gameplay") && On ("Timer"));
		Assert.Equal (1f, Time.timeScale);
		Do ("key escape");
		Assert.True (On ("gamepause"));
		Do ("key escape");
		Assert.False (On ("gamepause"));
	}

	[Fact]
	public void Job28_RestartReloadHome ()
	{
		// Both reload paths are tried from the pause panel; the car captured beforehand tests
		// false through Unity's object bool check once the reload has destroyed it.
		Level (2);
		foreach (string reload in new[] { "click car reloadlevel", "click GameManager Restart" }) {
			GameObject car = O ("car");
			Do ("click GameManager Pause", reload);
			Assert.False (car);
			Assert.Equal ("Level 2", Application.loadedLevelName);
			Assert.Equal (1f, Time.timeScale);
		}
		// Playy goes to the Splash scene, and after a short wait Home returns to the main menu.
		Do ("click GameManager Playy");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Do ("wait 0.1", "click GameManager Home");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Job29_NearMiss ()
	{
		Played ();
		// Each EnableNearMiss adds one, so two calls show 2 and save a new high of 2; the
		// animation hides within a second.
		Do ("click GameManager EnableNearMiss", "click GameManager EnableNearMiss");
		Assert.Equal ("Near Miss: 2", Text ("nearMissText"));
		Assert.Equal ("High Near Miss: 2", Text ("HighNearMissText"));
		Assert.Equal (2, Int ("highMiss"));
		Assert.True (On ("NearMissAnimation"));
		Do ("wait 1");
		Assert.False (On ("NearMissAnimation"));
		// A saved high above the count is kept: the third miss makes the count 3, below 9, so
		// highMiss stays 9.
		PlayerPrefs.SetInt ("highMiss", 9);
		Do ("click GameManager EnableNearMiss");
		Assert.Equal (9, Int ("highMiss"));
	}

	[Fact]
	public void Job30_TrackTriggers ()
	{
		Played ();
		// The camera trigger shows Cemara for less than 2 seconds.
		Do ("enter car camera");
		Assert.True (On ("Cemara"));
		Do ("wait 2");
		Assert.False (On ("Cemara"));
		// The other track triggers are fired in one go and checked together: the train animator
		// runs, the three stop objects show and the DeadTrigger on the car records both flags.
		Do ("enter car fortrain1call", "exit car stopTrigger", "exit car stop1Trigger", "exit car stop2Trigger", "enter car Wall", "exit car DemoTrainCollider");
		Assert.True (C<Animator> ("Train").enabled);
		Assert.True (On ("stop") && On ("stop1") && On ("stop2"));
		Assert.True (C<DeadTrigger> ("car").Entered && C<DeadTrigger> ("car").isTrainCollided);
	}

	[Fact]
	public void Job31_Rest ()
	{
		Played ();
		// RestBike after a ramp has been placed clears both ramp flags, takes control away, makes
		// the car kinematic and shows the rest panel.
		Do ("enter car GroundTrigger1", "click GameManager OnRampButtonClick", "click Hurdle_Generator RestBike");
		Hurdle_Generator generator = Hurdle_Generator.instance;
		Assert.False (generator.rampPressed || generator.RampPressed || BikeControl.instance.activeControl);
		Assert.True (C<Rigidbody> ("car").isKinematic && On ("RestPanel"));
	}

	[Fact]
	public void Job32_Obstacles ()
	{
		Played ();
		// The hurdle moves toward smaller z by 6 units in one second of play; a second spent
		// paused must leave it where it was.
		Transform hurdle = O ("hurdel").transform;
		float z = hurdle.position.z;
		Do ("wait 1");
		Assert.Equal (z - 6, hurdle.position.z, 2);
		Do ("click GameManager Pause", "wait 1");
		Assert.Equal (z - 6, hurdle.position.z, 2);
		// Entering the Destroyer removes the hurdle, so the lookup by name returns null.
		Do ("click GameManager Resume", "enter hurdel Destroyer");
		Assert.Null (O ("hurdel"));
	}

	[Fact]
	public void Job33_FollowCameras ()
	{
		Played ();
		// After moving the bike to (40, 3, 0) and waiting 3 seconds, the follow camera sits at x
		// 40, z -10 and about y 8, that is 10 behind and 5 above it.
		Do ("move car 40 3 0", "wait 3");
		Transform follow = O ("SmoothFollow").transform, look = O ("LookAt").transform;
		Assert.Equal (40, follow.position.x, 2);
		Assert.Equal (-10, follow.position.z, 2);
		Assert.Equal (8, follow.position.y, 1);
		// Each camera must face the bike: its forward vector scaled by the distance must land
		// within 0.01 of the offset to the bike.
		foreach (Transform camera in new[] { follow, look }) {
			Vector3 toBike = O ("car").transform.position - camera.position;
			Assert.True ((camera.rotation * Vector3.forward * toBike.magnitude - toBike).magnitude < 0.01f);
		}
	}

	[Fact]
	public void Job34_AdLatch ()
	{
		Played ();
		// ADready is set by 7 seconds after finishing and cleared by 7.6, the mark at which Job21
		// sees time stop.
		Do ("exit car levelcomplete", "wait 7");
		Assert.Equal (1, Int ("ADready"));
		Do ("wait 0.6");
		Assert.Equal (0, Int ("ADready"));
	}
}
