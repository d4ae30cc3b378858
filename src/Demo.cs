/*
 * Shows the tilt tutorial object from 2 to 6 seconds after start when the inspector's demo flag is
 * on and the "demo" preference is not "played". Whenever demo is off, the demo collider's box is
 * disabled every frame.
 */
using UnityEngine;

public class Demo : MonoBehaviour {

	public static Demo instance;
	public GameObject tiltDemo;
	public GameObject Bike;
	public GameObject RampDemo;
	public bool demo;
	public GameObject demoCollider;

	// Use this for initialization
	void Awake(){
		if (instance == null) {
			instance = this;
		}
	}

	void Start (){
		if (PlayerPrefs.GetString ("demo") == "played") 
		{
			demo = false;
		}
		if (demo) {
			Invoke ("TitltDemoEnable", 2);
			Invoke ("TitltDemoDisable", 6);

		}

	}


	void Update()
	{
		if (!demo) {
			demoCollider.GetComponent<BoxCollider> ().enabled = false;
		}
	}

	public void TitltDemoEnable()
	{
		
		tiltDemo.SetActive (true);
	}

	public void TitltDemoDisable()
	{
		tiltDemo.SetActive (false);
	}

	public void RampDemoDisable()
	{
		RampDemo.SetActive (false);
	}

}
