/*
 * Pulses the object's scale up by lerpGrow and back, swapping the lerp ends at each arrival; after
 * one grow and one shrink the component disables itself unless dontTurnOff is set.
 */
using UnityEngine;

public class PulseScript : MonoBehaviour {
    public float mover;
    int counter;
    Vector3 lerpStart;
    public float speed=30;
    public Vector3 lerpGrow=new Vector3(.1f,.1f,.1f);
    Vector3 lerpEnd;
    public bool dontTurnOff;

    void Awake(){
        lerpStart = transform.localScale;
        lerpEnd += lerpStart+lerpGrow;
    }


    void FixedUpdate() {
        if (mover >= 1) {
            switchLerpValues();
            mover = 0;
        }
        else{
            // At speed 30 with a 0.02 s step, mover goes 0.6 then 1.2; Lerp clamps, so each half
            // reaches its end in two steps and swaps on the third.
            mover += Time.deltaTime*speed;
            transform.localScale =Vector3.Lerp(lerpStart,lerpEnd,mover);
        }
    }
    
    public void switchLerpValues() {
        Vector3 temp;
        temp = lerpStart;
        lerpStart = lerpEnd;
        lerpEnd = temp;
        counter++;
        if (counter >= 2) {
            counter = 0;
            if (!dontTurnOff) {
                GetComponent<PulseScript>().enabled = false;}
                else{
                    counter=0;
                }
        }
    }
}
