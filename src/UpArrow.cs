using UnityEngine;

public class UpArrow : MonoBehaviour

{

	void OnMouseDown ()
	{
		if(!PauseControl._instance.pause)
		{
			RightPlayerControl._instance.GetArrowDown(1,true);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
