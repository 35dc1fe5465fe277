/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class RandomScript : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	}
}
