using UnityEngine;

/// <summary>
/// The rider on the player bike. Dead puts the rider down and sets the FailedStatus flag that
/// DeadTrigger waits for; the first instance to wake keeps the static reference.
/// </summary>
public class BikeAnimation : MonoBehaviour {

	public static BikeAnimation instance;
	public bool isFailed;

	void Awake(){
		if (instance == null) {
			instance = this;
		}
	}

	public void Dead(){
		isFailed = true;
		PlayerPrefs.SetInt ("FailedStatus", 1);
	}
}
