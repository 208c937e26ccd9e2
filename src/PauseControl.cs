/*
 * Runs the pause button: a click while play is running freezes game time, shows Ball as a large
 * panel in front of the scene and turns the four Button sprites into a pause menu, and NoPause
 * undoes all of this. Other scripts read the pause property before they act on input. Awake works
 * out a width-to-height factor against a 960x640 reference, and both methods use it to place
 * Button[0] horizontally.
 */
using UnityEngine;

public class PauseControl : MonoBehaviour

{

	
	public static PauseControl _instance;
	
	private float m_fScreenWidth;
    private float m_fScreenHeight;
    private float m_fScaleWidth;
    private float m_fScaleHeight;
    private float pingmuindex;

	public GameObject Ball;
	public GameObject[] Button = new GameObject[4];
	
	private bool Pause;

	void Awake()
	{
		_instance = this;

        m_fScreenWidth = 960;
        m_fScreenHeight = 640;
        // For example, 1920x1080 gives 2 / 1.6875, so pingmuindex is about 1.185, while 960x640
        // gives exactly 1. A wider screen pushes Button[0] further from the centre.
        m_fScaleWidth = Screen.width / m_fScreenWidth;
        m_fScaleHeight = Screen.height / m_fScreenHeight;
        pingmuindex = m_fScaleWidth / m_fScaleHeight;

	}

	
	public bool pause
	{
		get
		{
			return Pause;
		}
		set
		{
			Pause = value;
		}
	}
	
	void OnMouseDown ()
	{
		if(!Pause)
		{
			Pause = true;
			// A timeScale of 0 stops time-scaled movement and WaitForSeconds coroutines until
			// NoPause sets it back to 1.
			Time.timeScale = 0;
			Ball.SetActive(true);
			Ball.transform.localScale = new Vector3(4,4,1);
			Ball.GetComponent<tk2dSprite>().spriteId = Ball.GetComponent<tk2dSprite>().GetSpriteIdByName("win1");
			Ball.transform.position = new Vector3(0,0,-2);
			Button[0].GetComponent<tk2dSprite>().spriteId = Button[0].GetComponent<tk2dSprite>().GetSpriteIdByName("Back");
			Button[1].GetComponent<tk2dSprite>().spriteId = Button[1].GetComponent<tk2dSprite>().GetSpriteIdByName("Begin0");
			Button[2].GetComponent<tk2dSprite>().spriteId = Button[1].GetComponent<tk2dSprite>().GetSpriteIdByName("Exit");
			Button[3].SetActive(false);
			// At z -3, Button[0] sits in front of the panel, which is at z -2.
			Button[0].transform.position = new Vector3(-1.0f*pingmuindex,0.1f,-3);
			Debug.Log("Pause");
		}
	}
	
	/// <summary>
	/// There is no guard on the current state, so a call while unpaused still resets time, the
	/// panel and the buttons.
	/// </summary>
	public void NoPause()
	{
		Ball.SetActive(false);
		Time.timeScale = 1;
		Pause = false;
		// A y of 10 puts the button outside the view.
		Button[0].transform.position = new Vector3(-1.32f*pingmuindex,10f,-3);
		Button[0].GetComponent<tk2dSprite>().spriteId = Button[0].GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		Button[2].GetComponent<tk2dSprite>().spriteId = Button[1].GetComponent<tk2dSprite>().GetSpriteIdByName("feedback");
		Button[3].SetActive(true);
		// When getSound is true the button shows "SoundOff", and otherwise it shows "SoundOn".
		if(MusicControl._instance.getSound)
		{
			Button[1].GetComponent<tk2dSprite>().spriteId = Button[1].GetComponent<tk2dSprite>().GetSpriteIdByName("SoundOff");	
		}
		else
		{
			Button[1].GetComponent<tk2dSprite>().spriteId = Button[1].GetComponent<tk2dSprite>().GetSpriteIdByName("SoundOn");
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		Pause = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
