using UnityEngine;
using System.Collections.Generic;

public class challBossController : MonoBehaviour {
	public List<GameObject> characters;
	public int indexToLoad;

	/// <summary>
	/// indexToLoad must be set before activation, because OnEnable shows that character. An Exit
	/// left from its last stage is cleared first.
	/// </summary>
	public void ShowBoss (int index)
	{
		indexToLoad = index;
		characters[indexToLoad].GetComponent<Animator>().ResetTrigger("Exit");
		gameObject.SetActive(true);
	}

	public void ExitBoss ()
	{
		characters[indexToLoad].GetComponent<Animator>().SetTrigger("Exit");
	}

	void OnEnable ()
	{
		characters[indexToLoad].SetActive(true);
	}

	/// <summary>
	/// Hides whichever index is current at disable time. Changing indexToLoad while active leaves
	/// the earlier character shown.
	/// </summary>
	void OnDisable ()
	{
		characters[indexToLoad].SetActive(false);
	}
}
