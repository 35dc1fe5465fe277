using UnityEngine;

/// <summary>
/// Provides off() for callers to deactivate the object; trailRenderer isn't used here.
/// </summary>
public class turnOff : MonoBehaviour {

    public TrailRenderer trailRenderer;

    // Use this for initialization
    void Start()
    {

    }
	
		// Update is called once per frame
	void Update () {
	}

    public void off()
    {
        gameObject.SetActive(false);
    }

  

}
