/*
 * Repeats the Items action while the pointer is held. After timerHoldMax seconds of holding, it
 * fires whenever tapWaitTimer reaches tapWaitTimerMax, and the gap shrinks with each fire.
 * PointerUp resets every timer.
 */
using UnityEngine;

public class HoldTest : MonoBehaviour {

	public Items items;

	public bool isHolding;

	public float timerHold;
	public float timerHoldMax = 1f;

	public float tapWaitTimer;

	public float tapWaitValue = 0.3f;
	public float tapWaitTimerMax = 1;

	void Awake(){
		items = GetComponent<Items>();
		// Starting tapWaitTimer full makes the very first hold fire as soon as the hold threshold
		// is reached.
		tapWaitTimer = tapWaitTimerMax;
	}

	void FixedUpdate(){
		if(isHolding){
			PointerHolding();
		}
	}

	public void PointerDown(){
		isHolding = true;
	}

	public void PointerHolding(){
		timerHold += Time.deltaTime;

		if(timerHold >= timerHoldMax){
			tapWaitTimer += Time.deltaTime;
			if(tapWaitTimer >= tapWaitTimerMax){
				UseButton();
				tapWaitTimer = 0f;
			}
		}
	}

	public void UseButton(){
		items.UseItem();
		// Each fire cuts the gap by 0.08: 0.3, then 0.22, then 0.14. Once it reaches 0.03 or less,
		// each fire uses the item three times and the gap stays at 0.03.
		tapWaitTimerMax -= 0.08f;
		if(tapWaitTimerMax <= 0.03f){
			items.UseItem();
			items.UseItem();
			tapWaitTimerMax = 0.03f;
		}
	}

	public void PointerUp(){
		isHolding = false;
		timerHold = 0f;
		tapWaitTimerMax = tapWaitValue;
		tapWaitTimer = 0f;
	}


}
