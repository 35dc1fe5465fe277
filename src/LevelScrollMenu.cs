/*
 * Keeps one instance across scene loads. While enabled, it refreshes the current level button's
 * text every 0.1 seconds once the game has started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelScrollMenu : MonoBehaviour {
	
	private static LevelScrollMenu _instance;
	public List <GameObject> levelList; 
	public GameObject lvlButton;
	public GameObject container;

	public GameObject curLevel;
	
	void OnEnable(){
		StartCoroutine (UpdateText ());
	}

	
	void Update () {
	}
	
	/// <summary>
	/// Each run schedules the next, so one OnEnable starts an endless 0.1-second loop. Disabling
	/// the object stops it, and the next OnEnable restarts it.
	/// </summary>
	IEnumerator UpdateText () {
		yield return new WaitForSeconds (0.1f);
		if(PlayerAnimation.singletonInstance.gameStarted)
			curLevel.GetComponent<LvlButtonUI>().UpdateMyText();
		StartCoroutine (UpdateText ());
	}
	
	public static LevelScrollMenu singletonInstance {
		get {
			if (_instance == null) {
				
				_instance = FindObjectOfType(typeof(LevelScrollMenu)) as LevelScrollMenu;
				
				DontDestroyOnLoad (_instance.gameObject);
			}
			
			return _instance;
		}
	}
	
	void Awake () {
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else if (this != _instance) {
			Destroy (this.gameObject);
		}
	}
}
