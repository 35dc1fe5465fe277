/*
 * Does nothing when attached, since its Start and Update bodies are empty.
 */
using UnityEngine;

public class HeroesScript : MonoBehaviour {

	void Start () {

	}

	void Update () {

	}
}
