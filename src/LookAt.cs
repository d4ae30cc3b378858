/*
 * Rotates this object every frame so it faces the bike transform.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
	
	//Referenses
	public Transform bike;
	void Update ()
	{
		transform.LookAt (bike);
	}
}
