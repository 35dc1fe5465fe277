using UnityEngine;

public class animRotate : MonoBehaviour {
	public bool left;
	public dirs dir;
	public Vector3 startValues;
	float speed = 5f;
	float timer = 0.1f;
	// Use this for initialization
	void Start () 
	{
		// Records the local Euler angles the object starts with.
		startValues = transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
