/*
 * Persistent singleton that shows two one-time intros. The boss intro appears after a player at
 * level 5 or above spends 60 unbroken seconds in MinionRep, and the spend reminder appears on
 * request. Each is remembered by a PlayerPrefs key.
 */
using UnityEngine;

public class RemindScript : MonoBehaviour {
	public static RemindScript _instance;
	public GameObject bossIntro,spendIntro;
	public float timer;
	public bool bossState;
	public static RemindScript singletonInstance{
		get{if (_instance==null) {
				// Lazily finds an instance in the scene and keeps it across scene loads.
				_instance=GameObject.FindObjectOfType<RemindScript>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	void Awake(){
		if (_instance ==null) {
			_instance=this;
			DontDestroyOnLoad(this);
		}
		else if (this!=_instance){
				// Later copies are destroyed, so only the first instance survives scene reloads.
				Destroy(gameObject);
			}

	}




	void Start(){
		if (PlayerPrefs.HasKey("adenis")) {
			bossState=true;
			
		}
		
	}
	void Update(){
		if (bossState==false && PlayerStats.singletonInstance.level>=5) {
			if (PlayerGameStatus.singletonInstance.monsterRepState==MonsterRepState.MinionRep) {
				// The timer only grows while the rep state stays MinionRep, so the intro needs 60
				// unbroken seconds of it.
				timer+=Time.deltaTime;
				if (timer>=60) {
					bossIntro.SetActive(true);
					bossState=true;
					PlayerPrefs.SetInt("adenis",0);
				}
			}else{

				timer=0;
			}
			
		}

		
	}

	
	public void RemindPlayerToSpend(){
		if (PlayerPrefs.HasKey("adenise")) {
			return;}
		spendIntro.SetActive(true);
		PlayerPrefs.SetInt("adenise",1);

	}	
}
