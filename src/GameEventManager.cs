using UnityEngine;

public class GameEventManager : MonoBehaviour {
	
	public delegate void GameEvent();
	public static event GameEvent GameStart;
	public static event GameEvent GameOver;
	
	public static void TriggerGameStart()
	{
		if(GameStart != null)
		{
			GameStart();
		}
	}
	
	public static void TriggerGameOver()
	{
		if(GameOver != null)
		{
			GameOver();
		}
	}
	
	// Use this for initialization
	void Start () {
		TriggerGameStart();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
