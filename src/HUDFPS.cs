using UnityEngine;

/// <summary>
/// Shows frame rate averaged over updateInterval, along with the loaded scene name.
/// </summary>
public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
    public GUIStyle style;
	
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	public static string displayFPS;

	void Start()
	{
		timeleft = updateInterval; 
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adding timeScale over deltaTime makes the display read 0 when paused.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval 
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			// Averages the per-frame rates, e.g. 30 frames each at 60 gives "60.00 FPS".
			displayFPS = System.String.Format("{0:F2} FPS",fps);
			
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}

    void OnGUI()
	{
        GUI.Label(new Rect(Screen.width / 2, 100, 200, 200),displayFPS,style);
		GUI.Label(new Rect(100, 100, 200, 200),Application.loadedLevelName,style);
	}
}
