using UnityEngine;

public class Share : MonoBehaviour

{

	public static Share _instance;
	
	void Awake()
	{
		_instance = this;
	}
	
	void OnMouseDown ()
	{
		HitSound();
		EasySDK.CallShare("史上最无节操的羽毛球，你值得拥有！快来，让我教你做人！");
	}
	
	public void HitSound()
	{
		if(MusicControl._instance.getSound)
		{
			audio.Play();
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
