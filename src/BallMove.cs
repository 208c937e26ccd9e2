/*
 * Drives the ball's flight, hits and scoring in a 2D rally. Serve starts a coroutine that, after
 * 0.1 s, turns on the trail particles and pushes the ball with a fixed force unless it has already
 * landed. Trigger contacts bounce the ball off walls, net and ceiling. When the right or the
 * automatic player is mid-swing, a contact reverses the ball and adds a random or fixed force,
 * chosen by whether it is above or below height -1.6. A slow floor landing grounds the ball, plays
 * a sound and raises the game-over event once per rally; the GameOver handler then awards a point
 * by which side of x = -0.1 the ball lies on. Update aims the sprite along its velocity in flight
 * and, once grounded, pins it to the floor and bleeds off horizontal speed.
 */
using UnityEngine;
using System.Collections;

public class BallMove : MonoBehaviour {
	/// <summary>
	/// Indices 0 and 2 bound the random force for high hits and index 1 is the fixed force for low
	/// hits; the automatic player uses the negated x values.
	/// </summary>
	public Vector2[] HitVelocity=new Vector2[3];
	public static BallMove _instance;
	private void Awake(){
		_instance=this;
	}
	public float HitVelocityX;
	public float HitVelocityY;
	
	public GameObject FloorHeight;
	private bool HitFloor;
	
	private bool IsServe;
	public GameObject Net;
	
	public float turnSpeed;
	
	/// <summary>
	/// Set after each automatic-player hit and blocks its next hit until SetAccelerate(false);
	/// being static, it is shared by every instance.
	/// </summary>
	private static bool IsAccelerate;
	public ParticleSystem[] ParticleSys=new ParticleSystem[1];
	//计分
	private static bool Count;
	/// <summary>
	/// Reset by the GameStart event, so each new rally may raise game over once more.
	/// </summary>
	private void GameStart()
	{
		ParticleSys[0].enableEmission=false;
		Count=false;
	}
	private void GameOver()
	{
		StartCoroutine(ScoreAdd());
	}
	public void SetHitFloor(bool check)
	{
		HitFloor=check;
	}
	public void SetAccelerate(bool check)
	{
		IsAccelerate=check;
	}
	public void Serve()
	{
		IsServe=true;
		StartCoroutine("ServeBall");
	}
	public float getheight()
	{
		return transform.position.y;
	}
	//发球
	IEnumerator ServeBall()
	{
		yield return new WaitForSeconds(0.1f);
		
		ParticleSys[0].enableEmission = true;
		
		if(!HitFloor)
		{
				// The force is applied once; if the ball is already grounded the serve only
				// re-enables the trail.
				rigidbody2D.AddForce(new Vector2(HitVelocityX,HitVelocityY));
		}
	}
	void OnTriggerEnter2D(Collider2D coll) 
	{
		//碰到墙壁反弹
		if ((coll.gameObject.CompareTag("Wall"))) 
		{
			Vector2 velocity = rigidbody2D.velocity;	
			// Reverses and damps horizontal speed to a tenth, e.g. x = 5 becomes -0.5, while
			// vertical speed is untouched.
			velocity.x = velocity.x * -0.1f;
			rigidbody2D.velocity = velocity;
		}
		else if ((coll.gameObject.CompareTag("Net"))) 
		{
			iTween.ShakePosition(Net,new Vector3(0,0.05f,0),0.5f);
			Vector2 velocity = rigidbody2D.velocity;	
			velocity.x = velocity.x * -0.1f;
			rigidbody2D.velocity = velocity;
		}
		//碰到上壁-弹回
		if ((coll.gameObject.CompareTag("UpWall"))) 
		{
			Vector2 velocity = rigidbody2D.velocity;	
			// The ceiling flips vertical speed at full strength, unlike the walls and net, which
			// only damp x.
			velocity.y = velocity.y * -1f;
			rigidbody2D.velocity = velocity;
		}
		//主角位置
		if ((coll.gameObject.CompareTag("Battledore"))&&(!IsServe)&&(!RightPlayerControl._instance.getServe)&&(RightPlayerControl._instance.getHitting))
		{	
			Debug.Log("UpHit");
			// A high hit forces the velocity to point right and up, then adds a random force
			// between HitVelocity[0] and HitVelocity[2], but only while x is under 300, which caps
			// repeated acceleration.
			if(transform.position.y>=-1.6)
			{
				Debug.Log("UpHit");
				Vector2 velocity=rigidbody2D.velocity;
				if(velocity.x<0)
				{
					velocity.x=velocity.x*-1;
					}
				if(velocity.y<0)
				{
					velocity.y=velocity.y*-1;
				}
				rigidbody2D.velocity=velocity;
				if(velocity.x<300)
				rigidbody2D.AddForce(new Vector2(Random.Range(HitVelocity[0].x,HitVelocity[2].x),Random.Range(HitVelocity[0].y,HitVelocity[2].y)));
			}
			else
			{Debug.Log("DownHit");
				Vector2 velocity=rigidbody2D.velocity;
				if(velocity.x<0)
				{
					// A low hit sends a leftward ball back right at half speed, e.g. x = -4
					// becomes 2, and adds the fixed low force only while the ball is still
					// falling.
					velocity.x=velocity.x*-0.5f;
					}
				rigidbody2D.velocity=velocity;
				if(velocity.y<0)
				{
				rigidbody2D.AddForce(new Vector2(HitVelocity[1].x,HitVelocity[1].y));
				}
			}
		}	
		// This is the mirror case for the automatic player: velocity is forced leftward and the
		// added forces use negated x.
		if ((coll.gameObject.CompareTag("Battledore1"))&&(!IsAccelerate)&&(AutoControl._instance.getHitting))
		{
			if(transform.position.y>=-1.6)
			{
				Vector2 velocity=rigidbody2D.velocity;
				if(velocity.x>0)
				{
					velocity.x=velocity.x*-1;
					}
				if(velocity.y<0)
				{
					velocity.y=velocity.y*-1;
				}
				rigidbody2D.velocity=velocity;
				
				if(velocity.x>-300)
				{
					// When chosennum is 5 or less, the fixed force (-170, 100) replaces the random
					// one.
					if(pref2._instance.chosennum>5)
					rigidbody2D.AddForce(new Vector2(Random.Range(-HitVelocity[2].x,-HitVelocity[0].x),Random.Range(HitVelocity[0].y,HitVelocity[2].y)));
					
					else
					rigidbody2D.AddForce(new Vector2(-170,100));
				}
			}
			// Only position is tested here and the branch above changes velocity, not position, so
			// at most one of the two branches runs per contact.
			if(transform.position.y<-1.6)
			{
				
				Vector2 velocity=rigidbody2D.velocity;
				
				if(velocity.x>0)
				{
					velocity.x=velocity.x*-1;
				}
				rigidbody2D.velocity=velocity;
				rigidbody2D.AddForce(new Vector2(-HitVelocity[1].x,HitVelocity[1].y));
			}
			
			IsAccelerate=true;
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.CompareTag("Floor"))
		{
			// A fast landing (falling quicker than 6) bounces back with 30% of the speed, e.g. y =
			// -10 becomes 3, and does not end the rally.
			if(rigidbody2D.velocity.y<-6)
			{
				Vector2 velocity=rigidbody2D.velocity;
				velocity.y=velocity.y*-0.3f;
				rigidbody2D.velocity=velocity;
			}
			else{
			// The sound plays only on the first landing, before HitFloor is set.
			if(!HitFloor)
			if(MusicControl._instance.getSound)
			audio.Play();
			ParticleSys[0].enableEmission=false;
			HitFloor=true;
			// Count latches so TriggerGameOver fires once per rally even if the ball touches the
			// floor again.
			if(!Count)
			{
				GameEventManager.TriggerGameOver();
				Count=true;
			}
			}
		}
	}
	IEnumerator ScoreAdd()
	{
		Debug.Log("end");
		// A ball resting right of x = -0.1 scores for side 1; anything else scores for side 2.
		if(this.transform.position.x>-0.1f)
		{
			ScoreManager._instance.ScoreAdd(1);
		}
		else{
			ScoreManager._instance.ScoreAdd(2);
		}
		yield return new WaitForSeconds(0f);
		Debug.Log("begin");
	}
	// Use this for initialization
	void Start () {
		// Each subscription here is removed in OnDestroy, so the static events do not keep calling
		// a destroyed ball.
		GameEventManager.GameStart += GameStart;
		GameEventManager.GameOver +=GameOver;
		IsAccelerate=false;
		IsServe=true;
		HitFloor=false;
		ParticleSys[0].enableEmission=false;
		Count=false;
	}
	void OnDestroy()
	{
		GameEventManager.GameStart -= GameStart;
		GameEventManager.GameOver -= GameOver;
	}
	// Update is called once per frame
	void Update () {
		// Until the ball passes x = -1.5, IsServe stays true and Battledore contacts from the
		// right player are ignored.
		if(transform.position.x>-1.5)
		{
			IsServe=false;
		}
		float angle = Mathf.Atan2 (rigidbody2D.velocity.y, rigidbody2D.velocity.x) * Mathf.Rad2Deg;
		if(!HitFloor)
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, angle), turnSpeed * Time.deltaTime);
		if(HitFloor)
		{
			Vector3 position=transform.position;
			// A grounded ball is pinned 0.2 above the floor object every frame.
			position.y=FloorHeight.transform.position.y+0.2f;
			transform.position=position;
			
			// Friction removes 0.05 of horizontal speed per frame, and speeds within ±0.05 are
			// left alone so x does not oscillate around zero.
			if(rigidbody2D.velocity.x>0.05f)
			{
				
				Vector2 velocity=rigidbody2D.velocity;
				velocity.x=velocity.x-0.05f;
				
				rigidbody2D.velocity=velocity;
			}
			if(rigidbody2D.velocity.x<-0.05f)
			{
				
				Vector2 velocity=rigidbody2D.velocity;
				velocity.x=velocity.x+0.05f;
				
				rigidbody2D.velocity=velocity;
			}
		}
		// The trail is forced off whenever the screen state is not 4, which is the state set when
		// play begins.
		if(BeiginButton._instance.condition!=4)
		{
			ParticleSys[0].enableEmission=false;
		}
	}
}
