/*
 * Hands out power-up badges from a fixed pool of child objects, gathered in Start, each driven by
 * its own PowerUpInfo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PowerUpSystem : MonoBehaviour {

    public Sprite testSprite;
    public static PowerUpSystem _instance = null;
    public GameObject powerUpInstancesParent;
    public List<GameObject> powerUpInstances;
    void Start() {
        foreach (Transform t in powerUpInstancesParent.transform) {
            powerUpInstances.Add(t.gameObject);

        }
    }

    /// <summary>
    /// Fills the first inactive badge with text, icon and duration, setting maxDuration to the same
    /// value so the timer starts full. Activating it starts the PowerUpInfo countdown. When every
    /// badge is active, the request is dropped.
    /// </summary>
    public void AssignPowerUpInfo(string textInfo, Sprite spriteIcon, float duration) {

        for (int i = 0; i < powerUpInstances.Count; i++) {
            if (!powerUpInstances[i].activeInHierarchy) {
                powerUpInstances[i].GetComponent<PowerUpInfo>().powerUpText.text = textInfo;
                powerUpInstances[i].GetComponent<PowerUpInfo>().iconImage.sprite = spriteIcon;
                powerUpInstances[i].GetComponent<PowerUpInfo>().duration = duration;
                powerUpInstances[i].GetComponent<PowerUpInfo>().maxDuration = duration;
                powerUpInstances[i].SetActive(true);
                break;
            }

        }
    }    

    IEnumerator UnAssignPowerUp(GameObject powerUpInstanceOBject, float duration) {
        yield return new WaitForSeconds(duration);

        powerUpInstanceOBject.SetActive(false);
    }


    /// <summary>
    /// Finds the scene's PowerUpSystem on first access if Awake has not run, and keeps its
    /// GameObject across scene loads.
    /// </summary>
    public static PowerUpSystem singletonInstance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<PowerUpSystem>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first instance claims the singleton; any later copy destroys its own GameObject.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else {
            if (this != _instance) {
                Destroy(this.gameObject);
            }
        }
    }
}
