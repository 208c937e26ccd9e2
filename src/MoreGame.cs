using UnityEngine;


public class MoreGame : MonoBehaviour {
	void OnMouseDown()
	{
		if(ScoreManager._instance.win1())
		{
			BeiginButton._instance.WinGame2();			
			Debug.Log("change enemy");
			Debug.Log("count win time");
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
