/*
 * Controls the right-hand player. The arrow objects set ArrowWork flags through GetArrowDown, and
 * Update acts on them each frame, but only while BeiginButton's condition is 4. Trigger contacts
 * with objects tagged Wall and Net block movement in the matching direction. Code outside this
 * class sets Hitting and UpDownJudge through the properties to ask for a swing. The jump and swing
 * tweens call methods here by string name, so renaming those methods breaks their callbacks. While
 * Serve is true, the shuttle is held kinematic at ServePoint every frame, whatever the condition
 * is.
 */
using UnityEngine;
using System.Collections;

public class RightPlayerControl : MonoBehaviour

{

	public static RightPlayerControl _instance;

	public float MoveSpeed;
	
	public float JumpHeight;
	
	public GameObject Shadow;
	
	public GameObject Hand1;
	
	public GameObject Hand2;
	
	public GameObject Stickman;
	
	public GameObject Badminton;
	
	public GameObject ServePoint;
	
	private bool Hitting;
	
	private bool UpDownJudge;
	
	private bool DownHitting;
	
	public Vector3 StartRotation;
	
	public Vector3 EndRotation;
	
	public Vector3 ServeRotation;
	
	public Vector3 StartRotation2;
	
	private bool Serve;
	
	private bool touchingWall;
	
	private bool touchingNet;
	
	private bool IsJump;
	
	private float PosY;

	private tk2dSpriteAnimator RightAnim;
	
	/// <summary>
	/// Index 0 moves right, 1 jumps, 2 moves left and 3 serves.
	/// </summary>
	private bool[] ArrowWork = new bool[4];
	
	 void Awake()
	{
		_instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Each subscription is removed in OnDestroy, so the static events never call into a
		// destroyed player.
		GameEventManager.GameStart += GameStart;

		GameEventManager.GameOver += GameOver;

		// PosY is the ground height. A jump tweens Stickman up to PosY + JumpHeight, and
		// JumpComplete brings it back down.
		PosY = -2.33f;

		RightAnim = GetComponent<tk2dSpriteAnimator>();
	}
	
	void OnDestroy()
	{
		GameEventManager.GameStart -= GameStart;

		GameEventManager.GameOver -= GameOver;
	}
	
	void GameStart()
	{
		IsJump = false;

		for(int i = 0;i < 4 ;i++)
		{
			ArrowWork[i] = false;
		}

		Serve = true;

		Shadow.SetActive(true);

		Hitting = false;

		UpDownJudge = true;

		touchingWall = false;

		touchingNet = false;
		
		// Each round starts at x -2.6 with Serve set, and Update pins the shuttle to ServePoint
		// from then on.
		transform.position = new Vector3(-2.6f,PosY,-1);
	}
	
	void GameOver()
	{
		
	}
	
	public bool getServe
	{
		get
		{
			return Serve;
		}
		set
		{
			Serve = value;
		}
	}
	
	public bool getHitting
	{
		get
		{
			return Hitting;
		}
		set
		{
			Hitting = value;
		}
	}
	
	public bool getUpDownJudge
	{
		get
		{
			return UpDownJudge;
		}
		set
		{
			UpDownJudge = value;
		}
	}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so a pause also holds back the reset that allows a new low
	/// swing.
	/// </summary>
	IEnumerator DownComplete()
	{
		yield return new WaitForSeconds (1); 
		
		Hitting = false;
		
		DownHitting = false;
	}

	void GoForeward()
	{
		RightAnim.Play("RightRunForeward");
	}
	
	void GoBackward()
	{
		RightAnim.Play("RightRunBackward");
	}

	/// <summary>
	/// This is the end of the overhead tween started in Update. It turns Hand1 back to
	/// StartRotation over 0.3 s and then chains to UpHitComplete2.
	/// </summary>
	void UpHitComplete()
	{
		iTween.RotateTo(Hand1, iTween.Hash("rotation",StartRotation,"time",0.3f,
							"onComplete", "UpHitComplete2","onCompleteTarget", gameObject));

 		Hitting = false;
	}
	
	/// <summary>
	/// Both swing kinds finish here, but the hands snap back only for an overhead swing.
	/// </summary>
	void UpHitComplete2()
	{
		Hitting = false;
		if(UpDownJudge)
		{
			Hand1.transform.rotation = Quaternion.Euler(StartRotation.x,StartRotation.y,StartRotation.z);
			Hand2.transform.rotation = Quaternion.Euler(0,0,15);
		}
	}

	void JumpComplete()
	{
		iTween.MoveTo(Stickman,iTween.Hash("y",PosY,"time",0.4f,"easetype","easeOutCubic"));
		
		IsJump = false;
		
		Shadow.SetActive(true);
	}

	void ServeComplete()
	{
		iTween.RotateTo(Hand2,iTween.Hash("rotation",StartRotation2,"time",0.8f));
	}
	
	public void GetArrowDown(int i,bool check)
	{
		ArrowWork[i] = check;
	}
	
	void OnTriggerEnter2D(Collider2D coll)
    {
		if(coll.CompareTag("Wall"))
		{
			touchingWall = true;
		}
		else if(coll.CompareTag("Net"))
		{
			touchingNet = true;
		}
    }
	
	void OnTriggerExit2D(Collider2D coll)
    {
		if(coll.CompareTag("Wall"))
		{
			touchingWall = false;
		}
		else if(coll.CompareTag("Net"))
		{
			touchingNet = false;
		}

    }

	// Update is called once per frame
	void Update ()
	{
		if(BeiginButton._instance.condition == 4)
		{
			if(ArrowWork[2])
			{         					
					// While serving, left movement runs only when x is below -2.6. At the start x
					// of -2.6 it does not run, and the same holds after stepping right.
					if(!Serve || transform.position.x < -2.6f)
					{
        			    GoForeward();
						if(!touchingNet)
						{
        					transform.Translate(Vector3.left * Time.deltaTime * MoveSpeed);
						}
					}
			}
			
			if(ArrowWork[0])
			{
                GoBackward();
				if(!touchingWall)
				{
            		transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed);
				}
			}

			if(ArrowWork[1] && !IsJump)
			{
				Shadow.SetActive(false);
				
				IsJump = true;
				
				iTween.MoveTo(Stickman,iTween.Hash
				("y",PosY+JumpHeight,"time",0.4f,"oncomplete", "JumpComplete",
							"onCompleteTarget", gameObject,"easetype","easeOutCubic"));
				
				// Clearing the flag turns one tap into one jump, and IsJump blocks a new jump
				// until JumpComplete.
				GetArrowDown(1,false);
			}

			// When neither direction is held, the animation stops and the idle sprite is shown.
			if(!ArrowWork[0] && !ArrowWork[2])
			{
				RightAnim.Stop();

                transform.GetComponent<tk2dSprite>().SetSprite("Right0");
			}

			// The overhead tween is started again on every frame until UpHitComplete clears
			// Hitting.
			if(Hitting && UpDownJudge)
			{
				iTween.RotateTo(Hand1, iTween.Hash("rotation",EndRotation,"time",0.25f,
							"oncomplete", "UpHitComplete","onCompleteTarget", gameObject,"easetype","linear"));
			}

			// DownHitting lets the low swing start only once, until DownComplete clears it.
			if(Hitting && !UpDownJudge && !DownHitting)
			{
				DownHitting = true;
				
				iTween.RotateBy(Hand2, iTween.Hash("z",1f,"time",1.2f,
							"oncomplete", "UpHitComplete2","onCompleteTarget", gameObject));
				
				StartCoroutine(DownComplete());
			}
			
			if(Input.GetKeyDown(KeyCode.C))
			{
				Serve = true;
			}
			
			// Serving turns physics back on and hands off to BallMove. Clearing Serve stops the
			// pinning block below.
			if(ArrowWork[3] && Serve)
			{
				Badminton.rigidbody2D.isKinematic = false;
				
				iTween.RotateTo(Hand1, iTween.Hash("rotation",StartRotation,"time",0.15f,
							"onComplete", "ServeComplete","onCompleteTarget", gameObject,"easetype","linear"));
				
				Serve = false;
				
				BallMove._instance.Serve();
				
				GetArrowDown(3,false);
			}
		}
		
		// The shuttle is put back on ServePoint and made kinematic on every frame, so it cannot
		// fall before the serve.
		if(Serve)
		{
			BallMove._instance.SetHitFloor(false);
			
			iTween.RotateTo(Hand1,iTween.Hash("rotation",EndRotation,"time",0.1f));
			
			Hand2.transform.localRotation = Quaternion.Euler(0,180,180);
			
			Badminton.transform.position = ServePoint.transform.position;
			
			Badminton.transform.rotation = ServePoint.transform.rotation;
			
			Badminton.rigidbody2D.isKinematic = true;
		}
	}
}
