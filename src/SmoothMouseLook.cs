/*
 * Scrolls this object sideways around its starting position and keeps it aimed at Look_At. A
 * finger that touches down inside recTpos is tracked, and each drag sets scroleFactor to ±0.1 by
 * direction and eases moveX toward the drag delta. Without a touch, moveX drifts by scroleFactor,
 * and the sign flips once the position leaves the allowed window, giving a back-and-forth sweep.
 * The final position is the original position minus MoveX_new and MoveY_new.
 */
using UnityEngine;
public class SmoothMouseLook : MonoBehaviour{

	/// <summary>
	/// Screen-pixel area, fixed at construction: it starts at 22% of screen height, spans the full
	/// width, and is 55% of the screen width tall.
	/// </summary>
	Rect recTpos = new Rect(0, Screen.height *0.22f, Screen.width*1, Screen.width *0.55f);
	/// <summary>
	/// -1 means no finger is tracked; otherwise it holds the tracked touch's fingerId.
	/// </summary>
	float touchFingerId = -1f;
	Vector2 touchBoundray;
	void OnEnable(){
		instance = this;
	}
	// Use this for initialization
	float scroleFactor=0.1f;
	void Start () {
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		myTransform = transform;		
		originalRotation = myTransform.localRotation;
		originalPosition = myTransform.localPosition;

		sensitivityAmt = sensitivity;
	}
	
	// Update is called once per frame
	Vector3 myPos;
	void Update () {

	
		// Nothing moves while time is paused or the smoothed frame time is zero.
		if(Time.timeScale > 0 && Time.smoothDeltaTime>0){
			retouching ();
			
			if (isTouch) {
				// While touched, moveX grows by scroleFactor × 30 × deltaTime, e.g. 0.1 at 0.02 s
				// adds 0.06, then it is clamped to [-10.2, 15].
				moveX += (scroleFactor * 3) *  Time.deltaTime *10;
				moveX = Mathf.Clamp (moveX, -10.2f,15);
				// MoveX_new follows moveX only while originalPosition.x + moveX stays strictly
				// between 282 and 308; outside that range it keeps its last value, and a touch
				// also zeroes scroleFactor.
				if (originalPosition.x +moveX>282 && originalPosition.x + moveX<308) {
					MoveX_new = moveX;
				}else {
					scroleFactor = 0;
				}
				
				
			} else {
				
				// Auto-scroll rate is scroleFactor × 22.5 × deltaTime.
				moveX +=(scroleFactor * 1.5f) *  Time.deltaTime *15;

				if (originalPosition.x +moveX>282 && originalPosition.x + moveX<308) {
					
					MoveX_new = moveX;
				}else if (scroleFactor > 0  && moveX>0) {
					scroleFactor= -(scroleFactor);
				}else if ((scroleFactor < 0 && moveX <0)) {
					scroleFactor= -(scroleFactor);
				}else if  (scroleFactor == 0)
				{
				
					scroleFactor = scroleFactor + 0.1f;
			
				}
			}
			// The offset is subtracted, so a growing moveX moves the object toward negative x.
			myTransform.position =  originalPosition +  new Vector3(-MoveX_new, -MoveY_new, 0);
			
		
		transform.LookAt (Look_At);
		}
	}
	
	public Transform Look_At;
	/// <summary>
	/// Reduces the angle with % 360, which keeps its sign, then clamps it; e.g. 450 in [-85, 85]
	/// becomes 90 and then 85.
	/// </summary>
	static public float ClampAngle(float angle, float min, float max) {
		angle = angle % 360;
		if ((angle >= -360F) && (angle <= 360F)) {
			if (angle < -360F) {
				angle += 360F;
			}
			if (angle > 360F) {
				angle -= 360F;
			}			
		}
		return Mathf.Clamp (angle, min, max);
	}
	float MoveY_new;
	float MoveX_new;
	
	bool left;
	bool right;
	private void retouching(){
		
		// Only a touch that begins inside recTpos can be claimed, and only while no finger is
		// already tracked.
		foreach (Touch touch in Input.touches) {
			if (recTpos.Contains (touch.position)) {
				if (touch.phase ==TouchPhase.Began) {
					isTouch = true;
					if (touchFingerId == -1f) {
						lastTouch = touch.position;
						touchFingerId = touch.fingerId;
					}
				}
				
				
				else if (touchFingerId == touch.fingerId) { // finger move
					
					
					if (touch.phase == TouchPhase.Moved) {
						
						// calculate delta
						Vector2 currentTouch = ( touch.position ); // get current touch
						Vector2 deltaPosition = currentTouch - lastTouch; // get delta
						// Mathf.Sign gives ±1 (1 for zero), so the scroll factor becomes 0.1 or
						// -0.1 following the drag direction.
						scroleFactor=Mathf.Sign(currentTouch.x - lastTouch.x)/10;
						
						lastTouch = currentTouch; // remember last touch position
						
						moveX =Mathf.Lerp (moveX,deltaPosition.x,Time.deltaTime*1.5f);
						
						
					}
				}
			}
			
			
			// Release is checked even outside recTpos, so a tracked finger that ends elsewhere
			// still frees tracking.
			if (touchFingerId == touch.fingerId) {
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
					lastTouch = Vector2.zero;
					touchFingerId = -1f;
					
					
					isTouch = false;
			
				}
			}
		}
	}
	
	public float sensitivity= 4F;
	public float sensitivityAmt =4F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -85F;
	public float maximumY = 85F;
	
	public float smoothSpeed = 0.35f;
	
	[HideInInspector]
	public float rotationX = 0F;
	[HideInInspector]
	public float rotationY = 0F;
	[HideInInspector]
	public float inputY;
	
	Quaternion originalRotation;
	Vector3 originalPosition;
	
	Transform myTransform;
	
	[HideInInspector]
	public float recoilX= 0F;
	[HideInInspector]
	public float recoilY = 0F;
	public bool hideCursor;

	float moveX= 0;
	float moveY = 0;
	public static SmoothMouseLook instance;
	 Vector2 lastTouch ;

	bool isTouch;
}
