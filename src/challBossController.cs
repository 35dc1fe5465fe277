using UnityEngine;
using System.Collections.Generic;

public class challBossController : MonoBehaviour {
	public List<GameObject> characters;
	public int indexToLoad;

	/// <summary>
	/// indexToLoad must be set before activation, because OnEnable shows that character.
	/// </summary>
	public void ShowBoss (int index)
	{
		indexToLoad = index;
		gameObject.SetActive(true);
	}

	public void ExitBoss ()
	{
		characters[indexToLoad].GetComponent<Animator>().SetTrigger("Exit");
		characters[indexToLoad].GetComponent<Animator>().ResetTrigger("Exit");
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
