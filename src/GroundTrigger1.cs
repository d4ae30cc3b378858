using UnityEngine;

/// <summary>
/// Tracks whether the object tagged Player is inside this trigger; the first instance to wake keeps
/// the static reference.
/// </summary>
public class GroundTrigger1 : MonoBehaviour
{
	public static GroundTrigger1 instance;
	
	public GameObject Player;

	
	public bool isGrounded;
	
	// Use this for initialization
	
	void Awake()
	{
		//If the static variable has not been set, set it
		if (instance == null)
			instance = this;
	}
	
	void Start()
	{
		Player       = GameObject.FindGameObjectWithTag("Player");
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			isGrounded = true;
		}
	}

	/// <summary>
	/// A single exit clears the flag even if another Player collider is still inside.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			isGrounded = false;
		}
	}
}
