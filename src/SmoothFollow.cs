using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	public static SmoothFollow sf;
	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;
	
	void Awake()
	{
		if (sf == null)
		{
			sf = this;
		}
	}
	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera uses its final
	/// position.
	/// </summary>
	void LateUpdate()
	{
		// Early out if we don't have a target
        if (!target) return;
		// Only yaw and height are damped; the x-z offset snaps to the target each frame. At 60
		// fps, rotationDamping 3 closes 3/60 = 5% of the yaw gap per frame.
		float wantedRotationAngle = target.eulerAngles.y ;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
