using UnityEngine;
using UnityEngine.UI;
public class HUDFPS : MonoBehaviour {
    
    public float updateInterval = 0.5F;
    
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
        
	public Text FPSText;
	void Start()
	{
		timeleft = updateInterval;  
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds the instant FPS for this frame, scaled by timeScale. Example: with timeScale 1 and
		// 0.02 s frames, each frame adds 50, and the average is 50 FPS.
		accum += Time.timeScale/Time.deltaTime;

		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
            // display two fractional digits (f2 format)
            float fps = accum/frames;
			FPSText.text = string.Format("{0:F2} FPS",fps); //display fps

            // Resets to the full interval rather than carrying over the overshoot.
            timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
