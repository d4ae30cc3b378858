// Plain stand-ins for the third-party parts that the scripts call: the bike kit's controller and
// camera, the vehicle controller and the ad SDK. They hold the state the scripts read and write;
// no physics runs and no ad is shown.
using UnityEngine;

// The bike kit's controller.
public class BikeControl : MonoBehaviour
{
	public static BikeControl instance;
	public bool activeControl;
	public BikeSetting bikeSetting = new BikeSetting ();

	[System.Serializable]
	public class BikeSetting
	{
		public float maxSteerAngle = 40;
		public float LimitForwardSpeed = 100;
	}

	void Awake ()
	{
		instance = this;
	}
}

// The bike kit's camera; Switch is the camera mode.
public class BikeCamera : MonoBehaviour
{
	public static BikeCamera instance;
	public int Switch;

	void Awake ()
	{
		instance = this;
	}
}

// The vehicle controller; the vehicle physics would set speed (0 at rest).
public class RCCCarControllerV2 : MonoBehaviour
{
	public static RCCCarControllerV2 instance;
	public float speed;

	void Awake ()
	{
		instance = this;
	}
}

// The ad SDK: a request is printed as a line.
public class SDKManager
{
	static SDKManager shared;

	public static SDKManager GetInstance ()
	{
		if (shared == null)
			shared = new SDKManager ();
		return shared;
	}

	public void AdShowRequest_Unity (int type, int place)
	{
		Debug.Log ("ad request " + type + " " + place);
	}
}
