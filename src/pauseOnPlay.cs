/*
 * Sets the game controller's pausePlay flag for exactly as long as this object is enabled.
 */
using UnityEngine;


public class pauseOnPlay : MonoBehaviour {


    void OnEnable()
    {
        GameController.singletonInstance.pausePlay = true;
    }
	
    void OnDisable()
    {
        GameController.singletonInstance.pausePlay = false;
    }
}
