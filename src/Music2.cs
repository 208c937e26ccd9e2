/*
 * Toggles this object's music and the shared SoundOn flag on click. The sprites are inverted:
 * "SoundOff" is shown while sound is on, showing the action a click would take. PlayMusic aligns
 * playback and the button sprite with the current flag; continue3 calls it when play begins.
 */
using UnityEngine;

public class Music2 : MonoBehaviour {
	
	public tk2dSprite SoundButton;
	public static Music2 _instance;
	private void Awake()
	{
		_instance=this;
	}
	public tk2dSprite SoundButton2;
	
	void OnMouseDown()
	{
		{
			if(MusicControl._instance.getSound==true)
			{
				audio.Stop();
				MusicControl._instance.getSound=false;
				SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOn");
				// Outside state 4 the second button is also updated, using a sprite id looked up
				// from the first button's collection.
				if(BeiginButton._instance.condition!=4)
					SoundButton2.spriteId=SoundButton.GetSpriteIdByName("SoundOn");
			}
			else if(MusicControl._instance.getSound==false)
			{
				audio.Play();
				MusicControl._instance.getSound=true;
				SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOff");
				if(BeiginButton._instance.condition!=4)
					SoundButton2.spriteId=SoundButton.GetSpriteIdByName("SoundOff");
			}
		}
	}
	public void PlayMusic()
	{
		if(MusicControl._instance.getSound==true)
		{
			audio.Play();
			SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOff");
		}
		else
		{
			audio.Stop();
			SoundButton.spriteId=SoundButton.GetSpriteIdByName("SoundOn");
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
