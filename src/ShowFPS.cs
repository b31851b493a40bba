/*
 * Shows the averaged frame rate as a button while GlobalClass.g_bShowFPSInfo is set; clicking the
 * button flips TCPClient's debug dialog flag.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
	private int frames = 0;
	private string fps;
	private float accum;
	private float updateInterval = 0.5f;
	private float timeLeft;
	
	void Start()
	{
        timeLeft = updateInterval;
    }
	
	void Update()
	{ 
		if (!GlobalClass.g_bShowFPSInfo)
		{
			return;
		}
		
		timeLeft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		frames++;
		if (timeLeft <= 0)
		{
			// Averages the per-frame rates: 30 frames at 1/60 s with time scale 1 give 1800/30,
			// shown as 60.00.
			fps = (accum/(float)frames).ToString("f2");
			timeLeft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
	
	void OnGUI()
	{
		if (GlobalClass.g_bShowFPSInfo)
		{
            if (GUILayout.Button("FPS:" + fps))
            {
                TCPClient.m_bShowDebugDialog = !TCPClient.m_bShowDebugDialog;
            }
		}
	}
}
