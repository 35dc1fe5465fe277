/*
 * Drops an object from 1000 units above its starting spot into place each time it is enabled, once
 * a countdown has passed. Before each drop it puts back the original parent and rotation.
 */
using UnityEngine;

public class Pop : MonoBehaviour {

	public Vector3 lerpToPosition;
	public Vector3 lerpFromPosition;
	private float lerpValue;

	public bool popUpBool;
	public float delay;
	private float copyDelay;
	public bool BenchPressBar;

	public Vector3 startPos;
	public Transform startParent;
	public Vector3 startRot;
	public bool usePosition;

	void Awake () {
		startParent = transform.parent;
		startPos = transform.localPosition;
		startRot = transform.localEulerAngles;
		if (usePosition)
			startPos = transform.position;

	}


	void OnEnable () {
		transform.SetParent (startParent);
		lerpToPosition = startPos;
		lerpFromPosition = startPos + new Vector3 (0, 1000, 0);
		if(!usePosition)
			transform.localPosition = lerpFromPosition;
		else
			transform.position = lerpFromPosition;
		transform.localEulerAngles = startRot;
		lerpValue = 0f;
	}

	void OnDisable () {

	}
	
	public float InitialDelay = 0.8f;
	public float MidWayDelay = 2f;
	void FixedUpdate () {
		// The countdown is not reset in OnEnable, so it only holds back the first drop. Inside
		// FixedUpdate, Time.deltaTime is the fixed step.
		delay -= Time.deltaTime;


		if(delay > 0)
			return;

		if(popUpBool){
			if(lerpValue < 1f){
				// At 4 per second with a 0.02 s step, lerpValue climbs 0.08 per tick and lands in
				// about 13 ticks; Lerp clamps the overshoot.
				lerpValue += Time.deltaTime * 4f;
			}else{
				lerpValue = 1f;
			}
			
			if(lerpValue != 1){
				if(!usePosition)
					transform.localPosition = Vector3.Lerp (lerpFromPosition, lerpToPosition, lerpValue);
				else
					transform.position = Vector3.Lerp (lerpFromPosition, lerpToPosition, lerpValue);
			}
		}
	}


}
