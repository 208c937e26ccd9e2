/*
 * Keeps the match score for the player (1) and the computer (2), shows it with "Num" digit
 * sprites, and ends the match when either side reaches 7. ScoreAdd is called once per point. Below
 * 7 it updates the digits and, after 0.5 s, fires GameStart to set up the next rally. When the
 * player reaches 7 it shows the win sprites and particles, records the result and unlocks a
 * character. When the computer reaches 7 it records a loss and sends "continue4" to BeiginButton.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager _instance;
	
	public tk2dSprite PlayerScore;
	
	public tk2dSprite ComputerScore;
	
	public tk2dSprite Score;
	
	/// <summary>
	/// The loops in this class go over exactly three entries.
	/// </summary>
	public ParticleSystem[] ParticleSys = new ParticleSystem[3];
	
	public GameObject PauseButton;
	
	private int Score1;
	
	private int Score2; 
	
	void Awake()
	{
		_instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		Score.spriteId = Score.GetSpriteIdByName("Num-");
		
		GameEventManager.GameStart += GameStart;//注册事件
		GameEventManager.GameOver += GameOver;
		
		ScoreClear();
		
		for(int i=0;i<3;i++)
		{
			ParticleSys[i].enableEmission = false;
		}
	}
	
	void OnDestroy()
	{
		GameEventManager.GameStart -= GameStart;
		GameEventManager.GameOver -= GameOver;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// This returns true only when Score1 is exactly 7, and in that case it also turns off the
	/// particles.
	/// </summary>
	public bool win1()
	{
		if(Score1 == 7)
		{
			for(int i=0;i<3;i++)
			{
				ParticleSys[i].enableEmission = false;
			}
			
			return true;
		}	
		
		return false;
	}
	
	public void ScoreClear()
	{
		PauseButton.SetActive(true);
		Score1 = Score2 = 0;
		Score.spriteId = Score.GetSpriteIdByName("Num-");
		// The two digits sit 0.35 units on either side of the Score separator.
		PlayerScore.transform.position = new Vector3(Score.transform.position.x - 0.35f,Score.transform.position.y,Score.transform.position.z);
		ComputerScore.transform.position = new Vector3(Score.transform.position.x + 0.35f,Score.transform.position.y,Score.transform.position.z);
		PlayerScore.spriteId = PlayerScore.GetSpriteIdByName("Num"+Score1);
		ComputerScore.spriteId = ComputerScore.GetSpriteIdByName("Num"+Score2);
	}
	
	/// <summary>
	/// Any value other than 1 or 2 adds nothing but still refreshes the digits and restarts the
	/// rally. For example, at 6-3 a call with 1 makes Score1 7 and takes the win branch.
	/// </summary>
	public void ScoreAdd(int i)
	{
		if(i == 1)
		{
			Score1 ++;
		}
		
		if(i == 2)
		{
			Score2 ++;
		}
		
		// The player's 7 is checked first, so the final else branch means Score2 has reached 7.
		if(Score1 < 7 && Score2 < 7)
		{
			PlayerScore.spriteId = PlayerScore.GetSpriteIdByName("Num"+Score1);
			ComputerScore.spriteId = ComputerScore.GetSpriteIdByName("Num"+Score2);
		
			StartCoroutine(GameBegin ());
		}
		else if(Score1 == 7)
		{
			pref2._instance.Result(true);
			
			if(MusicControl._instance.getSound)
				audio.Play();
			
			Score.spriteId=Score.GetSpriteIdByName("youwin");
			
			PlayerScore.spriteId = PlayerScore.GetSpriteIdByName("win2");
			
			ComputerScore.spriteId = ComputerScore.GetSpriteIdByName("win3");
			
			PlayerScore.transform.position = new Vector3(0,0.3f,-3);
			
			ComputerScore.transform.position = new Vector3(0,-0.3f,-3);
			
			BeiginButton._instance.WinGame();
			
			for(int j=0;j<3;j++)
			{
				ParticleSys[j].enableEmission = true;
			}
			
			PauseButton.SetActive(false);
			pref2._instance.UnlockCharactor();
		}
		else
		{
			pref2._instance.Result(false);

			BeiginButton._instance.SendMessage("continue4");
			
			Debug.Log("Lose");
		}
	}
	
	IEnumerator GameBegin ()
	{
		// The delay uses scaled time, so a pause also holds back the start of the next rally.
		yield return new WaitForSeconds (0.5f);
		
		GameEventManager.TriggerGameStart();
	}
	
	void GameStart()
	{
		
	}
	
	void GameOver()
	{
		
	}
}
