/*
 * Handles the swing tap. The tap is ignored while paused or while a swing is already in progress;
 * otherwise it plays the hit sound. Outside a serve it starts a swing and records high or low by
 * the ball's height against -1.6, the same threshold BallMove uses. During a serve it forwards to
 * GetArrowDown(3, true).
 */
using UnityEngine;

public class Hit : MonoBehaviour {
	public static Hit _instance;
	private void Awake()
	{
		_instance=this;
	}
	public void HitSound()
	{
		if(MusicControl._instance.getSound)
			audio.Play();
	}
	void OnMouseDown()
	{
		if((!PauseControl._instance.pause)&&(!RightPlayerControl._instance.getHitting))
		{
			HitSound();
			
			
			if(RightPlayerControl._instance.getServe==false)
			{
				RightPlayerControl._instance.getHitting=true;
				if(BallMove._instance.getheight()>-1.6f)
				{
					RightPlayerControl._instance.getUpDownJudge=true;//high hit
				}
				else
				{	
					RightPlayerControl._instance.getUpDownJudge=false;//down hit
				}
			}
			else
			{
				RightPlayerControl._instance.GetArrowDown(3,true);
				
			}
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
