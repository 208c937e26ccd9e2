/*
 * Plays a 0.5 s flash on this renderer's alpha. fadeback records the start time and enables the
 * collider. Update ramps alpha from 0 to 1 over 0.2 s, holds it at 1 until 0.3 s, then lowers it
 * to 0 by 0.5 s.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	public static Fade _instance;
	bool change;
	float changetime;
	
	private Renderer rend;
	BoxCollider Coli;
	// Use this for initialization
	void Awake()
	{
		_instance=this;
	}
	void Start () 
	{
		rend = GetComponent<Renderer>();
		changetime=-10;
		change=false;
		Coli=GetComponent<BoxCollider>();
		Coli.enabled=false;
	}
	public void fadeback()
	{
		change=true;
		// The collider is on only while the flash runs; Update turns it off once change is false.
		Coli.enabled=true;
		changetime=Time.timeSinceLevelLoad;
	}
	// Update is called once per frame
	void Update () 
	{
		if(change==true)
		{
			Color tempColor1 = rend.material.color;
			if((Time.timeSinceLevelLoad-changetime)<0.2&&(Time.timeSinceLevelLoad-changetime)>0)
			tempColor1.a=5*(Time.timeSinceLevelLoad-changetime);
			if((Time.timeSinceLevelLoad-changetime)<0.3&&(Time.timeSinceLevelLoad-changetime)>=0.2)
			tempColor1.a=1;
			if((Time.timeSinceLevelLoad-changetime)<0.5&&(Time.timeSinceLevelLoad-changetime)>=0.3)
			tempColor1.a=5*(changetime+0.5f-Time.timeSinceLevelLoad);
			if((Time.timeSinceLevelLoad-changetime)>=0.5f)
			change=false;
			
			rend.material.color=tempColor1;
		}
		if(change==false)
		{
			Color tempColor2 = rend.material.color;
			tempColor2.a=0;
			rend.material.color=tempColor2;
			if(Coli.enabled==true)
			Coli.enabled=false;
		}
	}
}
