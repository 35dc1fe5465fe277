using UnityEngine;

/// <summary>
/// Has no behaviour yet, and both methods are empty.
/// </summary>
public class ChallengeLevelHandler : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
