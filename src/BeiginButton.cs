/*
 * Acts as the single screen button and state machine moving between the start, level-choice, play
 * and result screens. Awake widens the backgrounds and title by the screen's aspect ratio relative
 * to 960x640 and keeps that factor for horizontal placements. A click plays the button sound, then
 * dispatches on Condition: most cases start the Fade flash and run a coroutine that, after a short
 * wait, moves, swaps or toggles the scene objects and sets the next Condition. Other classes read
 * condition, where 4 means a game is in progress. Entering play clears the score and raises
 * GameEventManager's start event, which resets the ball.
 */
using UnityEngine;
using System.Collections;


public class BeiginButton : MonoBehaviour {
	
	public GameObject BeginBG;
	public GameObject Title;
	public GameObject Ball;
	public GameObject LeftMan;
	public GameObject RightMan;
	public GameObject ChooseBG;
	public GameObject RightLight;
	public GameObject Score;
	public GameObject Key;
	public GameObject[] Anchor=new GameObject[5];
	public AudioClip[] music=new AudioClip[3];
	
	public GameObject share;
	public GameObject feedback;
	
	private float m_fScreenWidth;
	private float m_fScreenHeight;
	
	private float m_fScaleWidth;
	private float m_fScaleHeight;
	
	private float pingmuindex;
	
	/// <summary>
	/// BeginAnim sets 1, continue1 sets 2, continue2 sets 3, continue3 and WinGame1 set 4, and
	/// continue4 sets 5; the click switch reads it.
	/// </summary>
	private int Condition;
	
	public static BeiginButton _instance;
	
	private void Awake()
	{
		_instance=this;
		
		m_fScreenWidth = 960;
		m_fScreenHeight = 640;
		m_fScaleWidth = Screen.width / m_fScreenWidth;
		m_fScaleHeight = Screen.height / m_fScreenHeight;
		// For example, a 1136x640 screen gives 1.183 and 1, so the factor is about 1.183 and x
		// positions below are spread by that much.
		pingmuindex=m_fScaleWidth/m_fScaleHeight;
		BeginBG.transform.localScale=new Vector3(BeginBG.transform.localScale.x*pingmuindex,BeginBG.transform.localScale.y,BeginBG.transform.localScale.z);
		
		ChooseBG.transform.localScale=new Vector3(ChooseBG.transform.localScale.x*pingmuindex,ChooseBG.transform.localScale.y,ChooseBG.transform.localScale.z);

		Title.transform.localScale=new Vector3(Title.transform.localScale.x*pingmuindex,Title.transform.localScale.y,Title.transform.localScale.z);
	}
	public int condition
	{
		set{Condition=value;}
		get{return Condition;}
	}
	void OnMouseDown()
	{
		ButtonSound();
		switch(Condition)
		{			
		case 1://开始界面到选关界面
			// Fade reaches full opacity at 0.2 s and holds until 0.3 s, so the coroutine's 0.2 s
			// wait makes the scene swap while the flash covers it.
			Fade._instance.fadeback();
			StartCoroutine(continue1());
			break;
		case 2://选关界面到游戏界面
			// There is no flash here; continue2 only waits one frame before rearranging.
			StartCoroutine(continue2());
			break;
		case 3://游戏界面到结算界面
			Fade._instance.fadeback();
			StartCoroutine(continue3());
			break;
		case 4://游戏界面到结算界面结束
			{
			PauseControl._instance.NoPause();
			Fade._instance.fadeback();
			StartCoroutine(continue1());
			break;
			}
		case 5://结算界面到选关界面
			// States 4 and 5 both clear the pause and return to the level-choice screen through
			// continue1.
			PauseControl._instance.NoPause();
			Fade._instance.fadeback();
			
			StartCoroutine(continue1());
			break;
		}
	}
	
	public void ButtonSound()
	{
		if(MusicControl._instance.getSound)
		{
			// Clip 2 is the click; clip 0 is played on a win and clip 1 in continue4.
			audio.clip=music[2];
			audio.Play();
		}
	}
	//play-choose
	IEnumerator continue1()
	{
		Score.SetActive(false);
		Key.SetActive(true);
		// This loop needs Anchor to hold at least five objects, or it throws.
		for(int i=0;i<5;i++)
		{
			Anchor[i].SetActive(false);
		}
		
		
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		
		yield return new WaitForSeconds(0.2f);
		
		share.SetActive(false);
		feedback.SetActive(false);
		
		// With the serve flag set, Hit routes the next tap to GetArrowDown(3, true) instead of
		// starting a swing.
		RightPlayerControl._instance.getServe=true;
		ChooseBG.SetActive(true);
		BeginBG.transform.position=new Vector3(0,0,2);
		transform.position=new Vector3(3.25f*pingmuindex,-2.4f,-1f);
		
		Title.GetComponent<tk2dSprite>().spriteId=Title.GetComponent<tk2dSprite>().GetSpriteIdByName("ChooseLevel");
		Title.transform.position=new Vector3(0,2.72f,-1f);
		// ScaleFrom starts the title at 1.25 scale and shrinks it back to its current size over 1
		// s.
		iTween.ScaleFrom(Title,iTween.Hash("x",1.25f,"y",1.25f,"time",1f));
		
		LeftMan.transform.position=new Vector3(-2.3f*pingmuindex,-1.5f,-1f);
		RightMan.transform.position=new Vector3(2.3f*pingmuindex,-1.5f,-1f);
		
		RightMan.SetActive(false);
		RightLight.SetActive(false);
		
		Condition=2;
		MusicControl._instance.MusicPlay();
		Ball.SetActive(false);
	}
	
	//choose-play
	IEnumerator continue2()
	{
		share.SetActive(false);
		feedback.SetActive(false);
		
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		
		
		RightPlayerControl._instance.getServe=true;
		// A zero wait still defers the rest by one frame.
		yield return new WaitForSeconds(0f);
		
		BeginBG.transform.position=new Vector3(0,0,2);
		transform.position=new Vector3(3.25f*pingmuindex,-2.4f,-1f);
		
		Title.GetComponent<tk2dSprite>().spriteId=Title.GetComponent<tk2dSprite>().GetSpriteIdByName("ChooseLevel");
		Title.transform.position=new Vector3(0,2.72f,-1f);
		
		LeftMan.transform.position=new Vector3(-2.3f*pingmuindex,-1.5f,-1f);
		RightMan.SetActive(true);
		RightLight.SetActive(true);
		RightMan.transform.position=new Vector3(2.3f*pingmuindex,-1.5f,-1f);
		Condition=3;
	}
	IEnumerator continue3()
	{
		// While condition is 4, the feedback button's click quits the application instead of
		// opening feedback.
		share.SetActive(true);
		feedback.SetActive(true);
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		yield return new WaitForSeconds(0.2f);
		Ball.SetActive(true);
		Ball.transform.localScale=new Vector3(4,4,1);
		Ball.GetComponent<tk2dSprite>().spriteId=Ball.GetComponent<tk2dSprite>().GetSpriteIdByName("win1");
		Ball.transform.position=new Vector3(0,0,-2);
		// The button is moved to y = 10, away from its menu positions, for the duration of play.
		transform.position=new Vector3(0,10,0);
		Ball.SetActive(false);
		Score.SetActive(true);
		for(int i=0;i<5;i++)
		{
			Anchor[i].SetActive(true);
		}
		Music2._instance.PlayMusic();
		ChooseBG.SetActive(false);
		
		BeginBG.GetComponent<tk2dSprite>().spriteId=BeginBG.GetComponent<tk2dSprite>().GetSpriteIdByName("PlayBg");
		BeginBG.transform.position=new Vector3(0,0.2f,0);
		LeftMan.transform.position=new Vector3(-2.6f*pingmuindex,-2.33f,-1f);
		RightMan.transform.position=new Vector3(2.6f*pingmuindex,-2.33f,-1f);
		Title.GetComponent<tk2dSprite>().spriteId=Title.GetComponent<tk2dSprite>().GetSpriteIdByName("net");
		
		Title.transform.position=new Vector3(0,-2.4f,-2f);
		
		// Condition is set to 4 before the start event fires, so handlers that check for state 4
		// see play already in progress.
		Condition=4;
		ScoreManager._instance.ScoreClear();
		GameEventManager.TriggerGameStart();
	}
	//win->choose
	IEnumerator continue4()
	{
		share.SetActive(false);
		feedback.SetActive(false);
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		Condition =5;
		
		if(MusicControl._instance.getSound)
		{
			audio.clip=music[1];
			audio.Play();
		}
		RightPlayerControl._instance.getServe=true;
		
		for(int i=0;i<5;i++)
		{
			Anchor[i].SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		
		Score.SetActive(false);
		ChooseBG.SetActive(true);
		BeginBG.transform.position=new Vector3(0,0,2);
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Back");
		transform.position=new Vector3(3.55f*pingmuindex,-2.12f,-1f);
		
		Title.GetComponent<tk2dSprite>().spriteId=Title.GetComponent<tk2dSprite>().GetSpriteIdByName("GameOver");
		Title.transform.position=new Vector3(-2.47f*pingmuindex,2.2f,-1f);
		
		LeftMan.transform.position=new Vector3(-2.82f*pingmuindex,-1.5f,-1f);
		RightMan.SetActive(false);
		RightLight.SetActive(false);
		Ball.SetActive(true);
		Ball.transform.localScale=new Vector3(1,1,1);
		Ball.GetComponent<tk2dSprite>().spriteId=Ball.GetComponent<tk2dSprite>().GetSpriteIdByName("Lose");
		Ball.transform.position=new Vector3(-1.77f*pingmuindex,-0.34f,-2f);
		
		
		iTween.ScaleFrom(Title,iTween.Hash("x",1.25f,"y",1.25f,"time",1f));
	}
	/// <summary>
	/// Shows the win sprite and sound but leaves Condition unchanged.
	/// </summary>
	public void WinGame()
	{
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		Ball.SetActive(true);
		Ball.transform.localScale=new Vector3(4,4,1);
		Ball.GetComponent<tk2dSprite>().spriteId=Ball.GetComponent<tk2dSprite>().GetSpriteIdByName("win1");
		Ball.transform.position=new Vector3(0,0,-2);
		if(MusicControl._instance.getSound)
		{
			audio.clip=music[0];
			audio.Play();
		}
	}
	/// <summary>
	/// Repeats the play setup of continue3's second half immediately, without flash or wait, to
	/// start the next round.
	/// </summary>
	public void WinGame1()
	{
		Ball.SetActive(false);
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		transform.position=new Vector3(0,10,0);
		Score.SetActive(true);
		for(int i=0;i<5;i++)
		{
			Anchor[i].SetActive(true);
		}
		ChooseBG.SetActive(false);
		
		BeginBG.GetComponent<tk2dSprite>().spriteId=BeginBG.GetComponent<tk2dSprite>().GetSpriteIdByName("PlayBg");
		BeginBG.transform.position=new Vector3(0,0.2f,0);
		LeftMan.transform.position=new Vector3(-2.6f*pingmuindex,-2.33f,-1f);
		RightMan.transform.position=new Vector3(2.6f*pingmuindex,-2.33f,-1f);
		Title.GetComponent<tk2dSprite>().spriteId=Title.GetComponent<tk2dSprite>().GetSpriteIdByName("net");
		
		Title.transform.position=new Vector3(0,-2.4f,-2f);
		Condition=4;
		ScoreManager._instance.ScoreClear();
		GameEventManager.TriggerGameStart();
	}
	/// <summary>
	/// Performs the same transition as a click in state 1.
	/// </summary>
	public void WinGame2()
	{
		Fade._instance.fadeback();
		StartCoroutine(continue1());
	}
	private void FirstBeigin()
	{
		BeginBG.SetActive(false);
	}
	private void BeginAnim()
	{
		share.SetActive(true);
		feedback.SetActive(true);
		// State 1 makes the first click lead to the level-choice screen.
		Condition=1;
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		
		Score.SetActive(false);
		for(int i=0;i<5;i++)
		{
			Anchor[i].SetActive(false);
		}
		ChooseBG.SetActive(false);
		BeginBG.transform.position=new Vector3(0,0,-2);
		
		BeginBG.GetComponent<tk2dSprite>().spriteId=BeginBG.GetComponent<tk2dSprite>().GetSpriteIdByName("PlayBg");
		transform.position=new Vector3(1*pingmuindex,-2.4f,-3);
		
		Title.GetComponent<tk2dSprite>().spriteId=Title.GetComponent<tk2dSprite>().GetSpriteIdByName("Title");
		Title.transform.position=new Vector3(0,1,-3);
		iTween.ScaleFrom(Title,iTween.Hash("x",1.25f,"y",1.25f,"time",1f));
		Ball.SetActive(true);
		Ball.transform.localScale=new Vector3(4,4,1);
		Ball.GetComponent<tk2dSprite>().spriteId=Ball.GetComponent<tk2dSprite>().GetSpriteIdByName("ball");
		Ball.transform.position=new Vector3(-0.49f*pingmuindex,-0.84f,-3);
		// MoveFrom slides the ball in from the upper left to its rest position over 1 s.
		iTween.MoveFrom(Ball,iTween.Hash("x",-5.66f*pingmuindex,"y",4.42f,"time",1f));
	}
	// Use this for initialization
	void Start () 
	{
		GetComponent<tk2dSprite>().spriteId=GetComponent<tk2dSprite>().GetSpriteIdByName("Begin");
		BeginAnim();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
