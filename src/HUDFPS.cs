using System;
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	// Attach this to a GUIText to make a frames/second indicator.
	//
	// It calculates frames/second over each updateInterval,
	// so the display does not keep changing wildly.
	//
	// It is also fairly accurate at very low FPS counts (<10).
	// We do this not by simply counting frames per interval, but
	// by accumulating FPS for each frame. This way we end up with
	// correct overall FPS even if the interval renders something like
	// 5.5 frames.

	public float updateInterval = 0.5F;
	
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

    void Start()
    {
		timeleft = updateInterval;  
		// Font scales with screen height: 1080 px gives size 54.
		transform.GetComponent<GUIText>().fontSize = Screen.height / 20;  
 	}


	void LateUpdate()
	{
		timeleft -= Time.deltaTime;
		// Adds the frame's rate scaled by timeScale; averaging over frames gives the mean rate for
		// the interval, for example rates of 50 and 30 give 40.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;  
			String format = System.String.Format("{0:F2} FPS",fps);
			GetComponent<GUIText>().text = format;
			
			// Colours below 15 fps red, below 25 yellow, otherwise green.
			if (fps < 15)  
				GetComponent<GUIText>().material.color = Color.red;  
   			else   
   				if( fps < 25 ) 
   					GetComponent<GUIText>().material.color = Color.yellow;  
   				else  
    				GetComponent<GUIText>().material.color = Color.green;  
   			
			timeleft = updateInterval;
  			accum = 0.0F;
			frames = 0;
		}
	}
}
