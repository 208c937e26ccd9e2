using UnityEngine;


public class NextRound : MonoBehaviour {
	
	void OnMouseDown()
	{
		if(ScoreManager._instance.win1())
		{
			pref2._instance.enemyadd();			
			BeiginButton._instance.WinGame1();	
			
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
