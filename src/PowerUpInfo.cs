/*
 * Counts down a power-up badge: while enabled it ticks every 0.1 s, lowering duration by 0.1,
 * drawing the remaining share in imageTimer and hiding itself when time runs out; a 5 s badge
 * takes about 50 ticks.
 */
using UnityEngine;
using UnityEngine.UI;
public class PowerUpInfo : MonoBehaviour {

    public Image iconImage;
    public Text powerUpText;
    public Image imageTimer;

    public float duration = 5;
    public float maxDuration = 5;


    void OnEnable() {

        StartCoroutine(SlowUpdate());
    }

    System.Collections.IEnumerator SlowUpdate() {
        yield return new WaitForSeconds(0.1f);
        MyUpdate();
        if (gameObject.activeInHierarchy) {
            StartCoroutine(SlowUpdate());
        }

    }

    public void MyUpdate() {
        duration -= 0.1f;
        imageTimer.fillAmount = duration / maxDuration;
        if (duration <= 0) {
            gameObject.SetActive(false);
        }
    }


}
