using UnityEngine;

public class Feedback : MonoBehaviour {
	void OnMouseDown()
	{
		if(BeiginButton._instance.condition!=4)
		{
			Share._instance.HitSound();
			EasySDK.CallFeedBack();
		}
		else
		{
			Debug.Log("Quit");
			PlayerPrefs.Save();//进行一次同步
			Application.Quit();
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
