/*
 * Makes the tk2d camera fit screen height, turns off multi-touch, and quits when Escape is pressed
 * twice within 1.5 s.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{
	public static CameraController instance;
	
	tk2dCamera mainCamera;
	float quittime;
	
	void Awake()
	{
		mainCamera = gameObject.GetComponent<tk2dCamera>();
		mainCamera.resolutionOverride[0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitHeight;
		Input.multiTouchEnabled = false;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Starting at -10 means the first Escape press only records its time.
		quittime=-10;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Time.timeSinceLevelLoad - quittime < 1.5f)
			{		
				Application.Quit();
			}
			else
			{
				quittime = Time.timeSinceLevelLoad;
			}
		}
	}
}
