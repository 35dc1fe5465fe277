/*
 * Holds a start position and two rotations; Awake and OnEnable are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class RememberPositions : MonoBehaviour {

	public  Vector3 startPos;
	public  Quaternion startRot;
	public  Quaternion startRo2;



	void Awake () {
	}

	void OnEnable(){
	}
}
