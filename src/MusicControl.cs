/*
 * Owns the static SoundOn flag that other classes read and set through getSound. Outside play
 * (condition 4), a click toggles the menu music and both sound buttons; during play, it clears the
 * pause instead. Update stops this music every frame in state 4 and calls Play every frame in
 * state 5 while sound is on.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour {
	public static MusicControl _instance;
	
	tk2dSprite SoundButton;
	public tk2dSprite SoundButton2;
	// Use this for initialization
	private void  Awake()
	{
		_instance=this;
	}
	public static bool SoundOn;
	void OnMouseDown(){
		if(BeiginButton._instance.condition!=4)
		{
			if(SoundOn==true)
			{
				audio.Stop();
				SoundOn=false;
				SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOn");
				SoundButton2.spriteId=SoundButton.GetSpriteIdByName("SoundOn");
			}
			else if(SoundOn==false)
			{
				audio.Play();
				SoundOn=true;
				SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOff");
				SoundButton2.spriteId=SoundButton.GetSpriteIdByName("SoundOff");
			}
		}
		else
		{
			PauseControl._instance.NoPause();
		}
	}
	
	public bool getSound
	{
		get{return SoundOn;}
		set{SoundOn=value;}
	}
	
	public void MusicPlay()
	{
		if(SoundOn==true)
		audio.Play();
	}
	
	void Start () {
		// SoundOn is static, so this Start turns sound on again for every instance of this
		// component.
		SoundOn=true;
		audio.Play();
		SoundButton = GetComponent<tk2dSprite>();
		SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOff");
	}
	
	// Update is called once per frame
	void Update () {
		if(BeiginButton._instance.condition==4)
		{
			audio.Stop();
		}
		if(BeiginButton._instance.condition==5)
		{
			if(SoundOn)
			audio.Play();
		}
	}
}
