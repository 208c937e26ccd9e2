/*
 * Drives the computer player on the right side of the court each frame while
 * BeiginButton._instance.condition is 4. It first walks to a home x band, then steps toward or
 * away from the shuttle, and starts one of three swings when the shuttle enters a box around the
 * player. Update sets the flags Hitting, UpDownJudge, IsJump, DownHitting and Prepare. The iTween
 * callbacks UpHitComplete, UpHitComplete2 and JumpComplete, and the DownHitBeigin coroutine, clear
 * them again, so these flags carry state between frames. Difficulty comes from
 * pref2._instance.chosennum, which sets MoveSpeed in GameStart and gates and widens the swings in
 * Update.
 */
using UnityEngine;
using System.Collections;

public class AutoControl : MonoBehaviour {

    /// <summary>
    /// 屏幕适配
    /// </summary>
    private float m_fScreenWidth;
    private float m_fScreenHeight;
    private float m_fScaleWidth;
    private float m_fScaleHeight;
    private float pingmuindex;

    /// <summary>
    /// Set in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static AutoControl _instance;

    public float MoveSpeed;
    public float JumpHeight;
    public GameObject Shadow;
    public GameObject Hand1;
    public GameObject Hand2;
    public GameObject Stickman;
    public GameObject Badminton;
    public Vector3 StartRotation;
    public Vector3 EndRotation;
    public Vector3 StartRotation2;
    public float turnSpeed;

    private bool Hitting;
    /// <summary>
    /// True for the overhead swing of Hand1 and false for the low swing of Hand2; UpHitComplete2
    /// resets the arms only when it is true.
    /// </summary>
    private bool UpDownJudge;
    private bool touchingWall;
    private bool touchingNet;
    private bool IsJump;
    /// <summary>
    /// Resting y of Stickman; a jump rises to PosY + JumpHeight, and JumpComplete brings it back
    /// here.
    /// </summary>
    private float PosY;

    private tk2dSpriteAnimator RightAnim;

    /// <summary>
    /// True while walking to the home band; Update clears it once x lies inside the band.
    /// </summary>
    private bool Prepare;
    /// <summary>
    /// True while the DownHitBeigin coroutine waits, so the low-swing check cannot start a second
    /// coroutine in that time.
    /// </summary>
    private bool DownHitting;
    void Awake() {
        _instance = this;

        /*适配屏幕*/
        m_fScreenWidth = 960f;
        m_fScreenHeight = 640f;
        m_fScaleWidth = Screen.width / m_fScreenWidth;
        m_fScaleHeight = Screen.height / m_fScreenHeight;
        // Ratio of the horizontal scale to the vertical scale against a 960 by 640 layout, used to
        // stretch x thresholds. For example, 1136 by 640 gives (1136/960)/(640/640) ≈ 1.18, and
        // any 3:2 screen gives 1.
        pingmuindex = m_fScaleWidth / m_fScaleHeight;
    
}

	// Use this for initialization
	void Start () {
        Prepare = true;
        // These are static event subscriptions; OnDestroy removes them so that a destroyed player
        // is not called.
        GameEventManager.GameStart += GameStart;
        GameEventManager.GameOver += GameOver;

        PosY = -2.33f;
        IsJump = false;
        RightAnim = GetComponent <tk2dSpriteAnimator> ();

        Shadow.SetActive(true);
        Hitting = false;
        UpDownJudge = true;
        
        touchingWall = false;
        touchingNet = false;
	}

    void OnDestroy() {
        GameEventManager.GameStart -= GameStart;
        GameEventManager.GameOver -= GameOver;
    }


    void GameStart() {

        // Speed grows by 0.15 per difficulty step; for example, chosennum 4 gives 1.8 + 0.6 = 2.4
        // units per second.
        MoveSpeed = 1.8f + 0.15f*pref2._instance.chosennum;    

        IsJump = false;

        Shadow.SetActive(true);

        Hitting = false;
        UpDownJudge = true;

        touchingWall = false;
        touchingNet = false;
        // Setting Prepare again makes Update walk the player back to the home band before it
        // reacts to the shuttle.
        Prepare = true;

    }

    void GameOver() {
    
    }

    /// <summary>
    /// Lets other scripts read or force the swing flag; setting it true while UpDownJudge is true
    /// starts the overhead swing on the next Update.
    /// </summary>
    public bool getHitting {
        get { return Hitting; }
        set { Hitting = value; }
    }


    void GoForeward() {
        RightAnim.Play("RightRunForeward");
    
    }

    void GoBackward() {
        RightAnim.Play("RightRunBackward");
    }


    void UpHitComplete() {
    
        // Runs when the overhead swing reaches EndRotation: the arm turns back to StartRotation
        // over 0.3 s, then UpHitComplete2 runs. Hitting is cleared at once, so a new swing can
        // trigger while the arm is still returning.
        iTween.RotateTo(Hand1,iTween.Hash("rotation",StartRotation,"time",0.3f,"oncomplete","UpHitComplete2",
           "onCompleteTarget",gameObject));
        Hitting = false;
        
    
    }

    /// <summary>
    /// Also runs as the onstart callback of the low swing, where UpDownJudge is false, so there it
    /// only resets the shuttle's acceleration.
    /// </summary>
    void UpHitComplete2() {
        
        BallMove._instance.SetAccelerate(false);

        if (UpDownJudge)
        {
            // After an overhead swing, snaps both arms to their rest angles; Hand2 uses the fixed
            // angles 0, 180, 15.
            Hand1.transform.rotation = Quaternion.Euler(StartRotation.x, StartRotation.y, StartRotation.z);
            Hand2.transform.rotation = Quaternion.Euler(0, 180, 15);
        }
      
           

    
    }

    void JumpComplete() {
        // Ends the jump smash: eases Stickman back to PosY in 0.4 s and shows the shadow that the
        // jump hid.
        iTween.MoveTo(Stickman, iTween.Hash("y", PosY, "time", 0.4f, "easetype","easeOutCubic"));
        IsJump = false;

        Shadow.SetActive(true);
    }

    /// <summary>
    /// Starts the low swing: the hit sound plays at once, but Hitting is set with UpDownJudge false
    /// only after the yield, and that lets the last block of Update swing Hand2.
    /// </summary>
    IEnumerator DownHitBeigin() {

        DownHitting = true;
        Hit._instance.HitSound();
        yield return new WaitForSeconds(0);
        Hitting = true;
        UpDownJudge = false;
        DownHitting = false;
    }

	// Update is called once per frame
	void Update () {
        // All AI behaviour runs only in this state of the start button; otherwise the player
        // stands still.
        if (BeiginButton._instance.condition == 4) {
            if (Prepare)
            {

                // The home band is x from 2.25 to 2.35, scaled by pingmuindex; at 1.18 that is
                // about 2.66 to 2.78. Right of the band the player runs left, left of it the
                // player runs right, and inside it Prepare ends.
                if (transform.position.x > 2.35 * pingmuindex)
                {
                    GoForeward();
                    if (!touchingNet)
                    {
                        transform.Translate(Vector3.left * Time.deltaTime * MoveSpeed);
                    }
                }
                else if (transform.position.x < 2.25 * pingmuindex)
                {
                    GoBackward();
                    if (!touchingWall)
                    {
                        transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed);
                    }
                }

                else
                {
                    Prepare = false;
                }


            }

            // pingmuindex multiplies both sides, so the test is simply shuttle x > 2.3 - 0.1 *
            // chosennum; chosennum 3 makes the player react once the shuttle passes x 2.0. The
            // player steps left while the shuttle is no more than 0.65 to its right and higher
            // than player y minus 0.65.
            if (Badminton.transform.position.x * pingmuindex > 2.3f * pingmuindex - pref2._instance.chosennum * 0.1f * pingmuindex)
            {
                if (transform.position.x * pingmuindex - Badminton.transform.position.x * pingmuindex > -0.65f * pingmuindex)
                {
                    if (transform.position.y - Badminton.transform.position.y < 0.65f)
                    {
                        GoForeward();
                        if (!touchingNet)
                        {
                            transform.Translate(Vector3.left * Time.deltaTime * MoveSpeed);
                        }
                    }
                }
            }

            // The opposite case: the shuttle is more than 0.65 to the right and higher than player
            // y minus 0.45, so the player backs off to the right. The x tests of these two blocks
            // exclude each other, so at most one of them moves the player in a frame.
            if (Badminton.transform.position.x * pingmuindex > 2.3f * pingmuindex - pref2._instance.chosennum * 0.1f * pingmuindex)
            {
                if (transform.position.x * pingmuindex - Badminton.transform.position.x * pingmuindex < -0.65f * pingmuindex)
                {
                    if (transform.position.y - Badminton.transform.position.y < 0.45f)
                    {
                        GoBackward();
                        if (!touchingWall)
                        {
                            transform.Translate(Vector3.right * Time.deltaTime * MoveSpeed);
                        }
                    }
                }
            }


            if (!Prepare) {
                // Unscaled form of the same threshold. Once home, the player shows the idle sprite
                // "Right0" whenever the shuttle is at or left of the threshold, or more than 0.45
                // below it.
                if (Badminton.transform.position.x <= 2.3f - pref2._instance.chosennum * 0.1f || transform.position.y - Badminton.transform.position.y > 0.45f)
                {
                    RightAnim.Stop();
                    transform.GetComponent<tk2dSprite>().SetSprite("Right0");
                }
            }

            //普通接球
            if (pref2._instance.chosennum > 1 && !Hitting)
            {

                // Normal return, from chosennum 2 upward: shuttle x above 0.5, lying between 0.75
                // left and 2 right of the player, with y strictly between -1.2 and -0.4.
                if (Badminton.transform.position.x * pingmuindex > 0.5f * pingmuindex)
                {
                    if (transform.position.x * pingmuindex - Badminton.transform.position.x * pingmuindex > -2 * pingmuindex)
                    {
                        if (transform.position.x * pingmuindex - Badminton.transform.position.x * pingmuindex < 0.75f * pingmuindex)
                        {
                            if (Badminton.transform.position.y < -0.4)
                            {
                                if (Badminton.transform.position.y > -1.2)
                                {
                                    Hit._instance.HitSound();
                                    Hitting = true;
                                    UpDownJudge = true;
                                }
                            }
                        }
                    }
                }
            }


            // Issued again on every frame while both flags hold; the swing to EndRotation ends in
            // UpHitComplete, which clears Hitting.
            if (Hitting && UpDownJudge)
            {
                iTween.RotateTo(Hand1, iTween.Hash("rotation", EndRotation, "time", 0.35f, "oncomplete", "UpHitComplete",
           "onCompleteTarget", gameObject,"easetype","linear"));
            }

            //跳跃杀高球
            if (pref2._instance.chosennum > 3 && Random.Range(0, 100) < pref2._instance.chosennum - 3 && !Hitting)
            {

                // Reached only from chosennum 4 upward, and only by chance each frame.
                // Random.Range(0, 100) returns an int from 0 to 99, so chosennum 5 passes on 2
                // values, in 2 percent of frames. The box spans 0.75 left to 1 right of the
                // player, with y between -0.4 and 0.2.
                if (Badminton.transform.position.x > 0.5f)
                {

                    if (transform.position.x - Badminton.transform.position.x > -1)
                    {
                        if (transform.position.x - Badminton.transform.position.x < 0.75f)
                        {
                            if (Badminton.transform.position.y > -0.4)
                            {
                                if (Badminton.transform.position.y < 0.2)
                                {
                                    // IsJump stops a second jump tween while in the air, but the
                                    // hit below still fires.
                                    if (!IsJump)
                                    {
                                        Shadow.SetActive(false);


                                        IsJump = true;
                                        // Rises by JumpHeight over 0.4 s, then JumpComplete takes
                                        // another 0.4 s to land.
                                        iTween.MoveTo(Stickman, iTween.Hash("y", PosY + JumpHeight, "time", 0.4f, "oncomplete", "JumpComplete",
                                       "onCompleteTarget", gameObject, "easetype", "easeOutCubic"));

                                    }

                                    Hit._instance.HitSound();
                                    Hitting = true;
                                    UpDownJudge = true;

                                }
                            }
                        }
                    }


                }

            }

          

            // Starts the overhead swing in the same frame in which a jump smash set the flags.
            if (Hitting && UpDownJudge)
            {
                iTween.RotateTo(Hand1, iTween.Hash("rotation", EndRotation, "time", 0.35f, "oncomplete", "UpHitComplete",
           "onCompleteTarget", gameObject, "easetype", "linear"));
            }



            //下坠杀高球
            if (pref2._instance.chosennum > 0)
            {
                // Low swing at any chosennum above 0: shuttle x above 0.5, lying between 1.8 left
                // and 1.5 right of the player, with y between -2.7 and -1.8.
                if (Badminton.transform.position.x > 0.5f && !Hitting && !DownHitting)
                {

                    if (transform.position.x - Badminton.transform.position.x > -1.5f)
                    {
                        if (transform.position.x - Badminton.transform.position.x < 1.8f)
                        {
                            if (Badminton.transform.position.y < -1.8f)
                            {
                                if (Badminton.transform.position.y > -2.7f)
                                {
                                    // The coroutine sets Hitting a frame later; DownHitting keeps
                                    // this check from passing again before that.
                                    StartCoroutine("DownHitBeigin");

                                }
                            }
                        }
                    }
                }
            }


            // Clearing Hitting at once means the 1.2 s Hand2 rotation starts only once per low
            // swing; its onstart runs UpHitComplete2.
            if (Hitting && !UpDownJudge)
            {
                iTween.RotateBy(Hand2, iTween.Hash("z", 1f, "time", 1.2f, "onstart", "UpHitComplete2", "onStartTarget", gameObject));
                Hitting = false;
            }

        }
	
	}
}
