/*
 * Locks the bike into a ramp sequence and releases it afterwards. Entering a "RampStart" trigger
 * sets camera Switch to 1, zeroes steering, speed limit and control, and raises mass to 2000. It
 * also flags the generator as Ramping and schedules its CameraSwitchBack after 2 seconds. Leaving
 * that trigger clears Ramping and, 2 seconds later, restores steering 40, speed 100 and mass 5000.
 * A "DeadTrigger" marks the bike animation as failed.
 */
using UnityEngine;

public class RampTrigger : MonoBehaviour {
	public static RampTrigger instance;
	public GameObject RampImage;
	public GameObject biker;
	public string BikeName;
	public GameObject bikerShedow;
	void Awake(){
		if (instance == null)
		{
			instance = this;
		}

		// The biker is looked up by BikeName, and its BikeControl and Rigidbody are fetched on
		// every use, so that object must carry both.
		biker = GameObject.Find (BikeName);
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "RampStart")
		{
			BikeCamera.instance.Switch = 1;
			biker.GetComponent<BikeControl>().bikeSetting.maxSteerAngle = 0;
			biker.GetComponent<BikeControl>().activeControl = false;
			biker.GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 0;
			biker.GetComponent<Rigidbody>().mass = 2000;
            Hurdle_Generator.instance.Ramping = true;
            Hurdle_Generator.instance.Invoke("CameraSwitchBack", 2.0f);
		}
		if (other.gameObject.tag == "DeadTrigger")
		{
			BikeAnimation.instance.isFailed = true;
		}
	}
	void OnTriggerExit(Collider other)
	{
		
		if (other.gameObject.tag == "RampStart")
		{
			// Control comes back only after this 2-second delay, through a string-named Invoke of
			// TurnMaxSteeringAngleOn.
			Invoke("TurnMaxSteeringAngleOn", 2.0f);
			Hurdle_Generator.instance.Ramping = false;
		}
	}
	public void TurnMaxSteeringAngleOn()
	{
		biker.GetComponent<BikeControl>().bikeSetting.maxSteerAngle = 40;
		biker.GetComponent<BikeControl>().activeControl = true;
		biker.GetComponent<Rigidbody>().freezeRotation = false;
		biker.GetComponent<Rigidbody>().mass = 5000;
		biker.GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 100;
	}
	public void TrunRampingOff()
	{
		Hurdle_Generator.instance.Ramping = false;
	}
	public void DemoCameraSwitchBack()
	{
		Hurdle_Generator.instance.CameraSwitchBack();
	}
}
