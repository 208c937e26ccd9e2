/*
 * Drives a two-figure character picker and an end-of-session results panel, drawn with
 * immediate-mode GUI according to BeiginButton._instance.condition. Start loads the unlock count
 * and growth value from PlayerPrefs, adds a login bonus to growth, and shows the opponent figure.
 * Exchange swaps a figure's head sprite and plays a short iTween nudge-and-return. Left tiles open
 * by growth value and right tiles by the unlock count. Win and loss counts live only for the
 * session and feed the tips, share texts and the SSWRank score, while Paihang flips the results
 * panel between stats and a five-row rank list filled by rankCallBack.
 */
using UnityEngine;

public class pref2 : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so other scripts can reach it only after this object has awakened.
	/// </summary>
	public static pref2 _instance;
	public GUISkin fontSkin, fontSkin2;  
	/// <summary>
	/// Tile n, counted from 1, draws Imagetexture[n-1], so indices 0 to 7 are used.
	/// </summary>
	public Texture[] Imagetexture = new Texture[8];
	public GameObject LeftMan, RightMan;
	public GameObject LeftHead, RightHead;
	public GameObject LeftKnife,RightKnife;
	/// <summary>
	/// Highest opponent number the player may pick, from 1 to 8, persisted in PlayerPrefs.
	/// </summary>
	private int UnlockNum;
	/// <summary>
	/// Current opponent number; Exchange updates it only for the right side, and enemyadd and
	/// UnlockCharactor read it.
	/// </summary>
	private int ChosenNum;
	/// <summary>
	/// Persisted points; each full 100 opens one more left tile, e.g. 250 gives 250/100+1 = 3
	/// tiles.
	/// </summary>
	private int GrowthValue;
	/// <summary>
	/// Bonus factor from the latest GrowthValueAdd; the shown bonus is seed*10 and it also selects
	/// the results quote.
	/// </summary>
	private int seed;
	/// <summary>
	/// Session counters, reset in Start and never saved.
	/// </summary>
	private int win;
	private int lose;
	private int MyRankIndex;
	/// <summary>
	/// Layout values are computed once in Start from the screen size at that moment.
	/// </summary>
	private float ButtonLeft;
	private float ButtonTop;
	private float ButtonWidth;
	private float ButtonHeight;
	private float intervalLeft;
	private float intervalTop;
	/// <summary>
	/// Chooses the results view: false shows stats and quote, true shows the rank list.
	/// </summary>
	public  bool Paihang;
	private int[] Ranks = new int[5];
	void Awake () {
		_instance = this;
	}

	/// <summary>
	/// Passed to SSWRank.GetRankAndMyIndex; copies the first five scores, so ranks needs at least
	/// five entries.
	/// </summary>
	void rankCallBack(int[] ranks, int myRankIndex){
		for (int i=0; i<5; i++) {
			Ranks[i]=ranks [i];
		}
		MyRankIndex = myRankIndex;
	}

	/// <summary>
	/// Exchange here calls Share._instance.HitSound, so that instance must already exist when Start
	/// runs.
	/// </summary>
	void Start () {
		win = 0;
		lose = 0;
		if (!PlayerPrefs.HasKey("14632_UnlockNum")) {
			UnlockNum = 1;
			PlayerPrefs.SetInt ("14632_UnlockNum", UnlockNum);
		} else {
			UnlockNum = PlayerPrefs.GetInt("14632_UnlockNum");
		}
		ChosenNum = UnlockNum;
		// Shows the highest unlocked opponent on the right at startup.
		Exchange(2, ChosenNum);
		if (!PlayerPrefs.HasKey("14632_GrowthValue")) {
			GrowthValue = 0;
			PlayerPrefs.SetInt("14632_GrowthValue", GrowthValue);
		} else {
			GrowthValue = PlayerPrefs.GetInt("14632_GrowthValue");
		}
		// Runs on every Start, so each scene load adds a new bonus.
		GrowthValueAdd ();
		// Runs after Exchange, so even if the start opponent is 7 its knife ends hidden.
		LeftKnife.SetActive (false);
		RightKnife.SetActive (false);
		// Screen sizes are ints, so these divisions truncate before conversion, e.g. a width of
		// 1000 gives 142.
		ButtonWidth = Screen.width / 7;
		ButtonHeight = Screen.height/7;
		intervalLeft = Screen.width / 6;
		intervalTop = Screen.height / 6;
		// Centers four columns: for a width of 1200, interval 200 and button 171 give 600-300-85.5
		// = 214.5, and the last button ends at 985.5.
		ButtonLeft = Screen.width / 2f - intervalLeft * 3 / 2 - ButtonWidth / 2;
		ButtonTop = Screen.height / 6;
	}

	/// <summary>
	/// Only updates the in-memory counters; nothing is saved.
	/// </summary>
	public void Result(bool winlose){
		if (winlose) {
			win++;
		} else {
			lose++;
		}
	}
	/// <summary>
	/// The setter skips Exchange, so the right head sprite does not change.
	/// </summary>
	public int chosennum{
		get{
			return ChosenNum;}
		set{
			ChosenNum = value;}
	}

	/// <summary>
	/// Below 8 it moves to the next opponent; at 8, Random.Range(1, 8) picks 1 to 7, never 8 again.
	/// </summary>
	public void enemyadd(){
		if (ChosenNum < 8) {
				Exchange (2, ChosenNum + 1);
			} else {
				Exchange (2, Random.Range (1, 8));
			}
	}

	/// <summary>
	/// A zero total gets a 300 start bonus; otherwise Random.Range(1, 10) gives 1 to 9, adding 10
	/// to 90.
	/// </summary>
	void GrowthValueAdd(){
		if (GrowthValue == 0) {
			seed = 30;
		} else {
			seed = Random.Range (1, 10);
		}
		GrowthValue += seed * 10;
		PlayerPrefs.SetInt("14632_GrowthValue", GrowthValue);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Raises the unlock count only when the next opponent is new and within 8, e.g. chosen 3 with
	/// unlock 3 becomes 4, and chosen 8 changes nothing.
	/// </summary>
	public void UnlockCharactor(){
		if (ChosenNum + 1 > UnlockNum && ChosenNum + 1 <= 8) {
			UnlockNum = ChosenNum + 1;
			PlayerPrefs.SetInt("14632_UnlockNum", UnlockNum);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Called by name from the iTween oncomplete in Exchange; moves the figure back to an absolute
	/// x after its +2.5 nudge.
	/// </summary>
	void MoveComplete1(){
		iTween.MoveTo(LeftMan, iTween.Hash("x",-2.3f,"time",0.15f));
	}
	void MoveComplete2(){
				iTween.MoveTo(RightMan, iTween.Hash("x",2.3f,"time",0.15f));
	}

	/// <summary>
	/// The sprite collection must hold names Head1 to Head8; number 7 also shows that side's knife.
	/// </summary>
	public void Exchange(int LeftRight,int SpriteNum){
		//1左2右
		Share._instance.HitSound ();
		if (LeftRight == 1) {
			iTween.MoveAdd(LeftMan, iTween.Hash("x",2.5f,"time",0.1f,"oncomplete","MoveComplete1","onCompleteTarget",gameObject));
			LeftHead.GetComponent<tk2dSprite> ().spriteId = LeftHead.GetComponent<tk2dSprite> ().GetSpriteIdByName ("Head"+SpriteNum);
			if (SpriteNum == 7) {
				LeftKnife.SetActive (true);
			} else {
				LeftKnife.SetActive (false);
			}
		} else {
			iTween.MoveAdd(RightMan, iTween.Hash("x",2.5f,"time",0.1f,"oncomplete","MoveComplete2","onCompleteTarget",gameObject));
			RightHead.GetComponent<tk2dSprite> ().spriteId = RightHead.GetComponent<tk2dSprite> ().GetSpriteIdByName ("Head"+SpriteNum);
			if (SpriteNum == 7) {
				RightKnife.SetActive (true);
			} else {
				RightKnife.SetActive (false);
			}
			// Only the right side records its number; left choices are not stored.
			ChosenNum = SpriteNum;
		}
	}

	void Update () {

	}

	/// <summary>
	/// Unity calls this for several events per frame; GUI.Button returns true only in the event
	/// pass that holds the click.
	/// </summary>
	void OnGUI(){


		GUI.skin = fontSkin;
		if(BeiginButton._instance.condition == 2){
			for(int i=0;i<2;i++){
				for(int k=0;k<4;k++){
					// Tile n opens when n ≤ GrowthValue/100+1; tile 1 is always open because
					// growth is never negative.
					if(i*4+k+1 <= GrowthValue/100 + 1){
						if (GUI.Button(new Rect(ButtonLeft + k*intervalLeft, ButtonTop+i*intervalTop, ButtonWidth, ButtonHeight), string.Empty))
						{
							Debug.Log("Click"+(i*4+k+1));
							Exchange(1, i*4+k+1);
						}
						GUI.DrawTexture(new Rect(ButtonLeft + k*intervalLeft + 8, ButtonTop+i*intervalTop + 2, ButtonWidth - 10, ButtonHeight - 4), Imagetexture[i*4+k]);
					}else{
						// Once a locked tile switches to the second skin, later tiles stay locked
						// too, since n only grows; the skin is reset after the loops.
						GUI.skin = fontSkin2;
						// Locked tiles draw an empty button and do nothing when clicked.
						if (GUI.Button(new Rect(ButtonLeft + k*intervalLeft, ButtonTop+i*intervalTop, ButtonWidth, ButtonHeight), string.Empty)){
									}
						
					}
				}
				GUI.Label(new Rect(Screen.width/2, Screen.height/2+15, Screen.width/2, 30),string.Format("提示："));
				// The tip rotates with games played, e.g. 5 games give case 1.
				switch((win + lose)%4){
				case 0:
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 50, Screen.width/2, 30),string.Format("左右箭头控制移动"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 85, Screen.width/2, 30),string.Format("向上箭头控制跳跃。"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 120, Screen.width/2, 30),string.Format("圆形按钮控制击球。"));
					break;
				case 1:
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 35, Screen.width/2, 30),string.Format("左为玩家，右为对手。"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 70, Screen.width/2, 30),string.Format("点击以上方块选择角色。"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 105, Screen.width/2, 30),string.Format("不同角色的对手难度不同哦。"));
					break;
				case 2:
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 35, Screen.width/2, 30),string.Format("每天登入，能解锁更多角色。"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 70, Screen.width/2, 30),string.Format("更多惊喜等着你。"));
					break;
				default:
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 35, Screen.width/2, 30),string.Format("玩转羽毛球"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 70, Screen.width/2, 30),string.Format("不管规则，不计时间。"));
					GUI.Label(new Rect(Screen.width/2, Screen.height/2 + 105, Screen.width/2, 30),string.Format("怎么爽怎么打，爽到爆！"));
					break;
				}
			}
		}

		GUI.skin = fontSkin;
		if(BeiginButton._instance.condition == 3){
			for(int i=0;i<2;i++){
				for(int k=0;k<4;k++){
					// Right tiles open up to UnlockNum, and clicks change the opponent through
					// Exchange.
					if(i*4+k+1 <= UnlockNum){
						if (GUI.Button(new Rect(ButtonLeft + k*intervalLeft, ButtonTop+i*intervalTop, ButtonWidth, ButtonHeight), string.Empty))
						{
							Debug.Log("Click"+(i*4+k+1));
							Exchange(2, i*4+k+1);
						}
						GUI.DrawTexture(new Rect(ButtonLeft + k*intervalLeft + 8, ButtonTop+i*intervalTop + 2, ButtonWidth - 10, ButtonHeight - 4), Imagetexture[i*4+k]);
					}else{
						GUI.skin = fontSkin2;
						if (GUI.Button(new Rect(ButtonLeft + k*intervalLeft, ButtonTop+i*intervalTop, ButtonWidth, ButtonHeight), string.Empty)){
						}
						
					}
				}
			}
		}

		GUI.skin = fontSkin;
		if(BeiginButton._instance.condition == 5){
			if(Paihang == false){
			GUI.Label(new Rect(Screen.width/2, 0+Screen.height/8, Screen.width/2 - 30, 30),string.Format("本次获得登入幸运成长值：{0}",seed*10));
			GUI.Label(new Rect(Screen.width/2, 30+Screen.height/8, Screen.width/2 - 30, 30),string.Format("累计游戏成长值：{0}",GrowthValue));
			// Shows the points left to the next multiple of 100, e.g. 430 needs 70; at 700 all
			// eight left tiles are open.
			if(GrowthValue <700){
				GUI.Label(new Rect(Screen.width/2, 60+Screen.height/8, Screen.width/2 - 30, 30),string.Format("解锁新头像还需成长值{0}",100 - GrowthValue%100));
			}else{
				GUI.Label(new Rect(Screen.width/2, 60+Screen.height/8, Screen.width/2 - 30, 30),string.Format("成功解锁所有头像"));
			}
			GUI.Label(new Rect(Screen.width/2, 110+Screen.height/8, Screen.width/2 - 30, 30),string.Format("本次战绩:{0}胜{1}负",win,lose));
			// Picks one of eleven quotes; the default covers remainder 10.
			switch((seed+win+lose)%11)
			{
			case 0:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("是搓，是挑，这是个问题；更大的问题是：球已经落地了。"));
				break;
			case 1:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("黑夜给了我黑色的眼睛，我却用它寻找羽毛球的运行轨迹。"));
				break;
			case 2:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("世上本没什么高手，拍子断得多了，就成了高手。"));
				break;
			case 3:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("面对球网，心暖花开。"));
				break;
			case 4:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("让我的扣杀来的更猛烈些吧!"));
				break;
			case 5:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("赢的伟大，输的光荣！"));
				break;
			case 6:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("有球友自远方来被扁，不亦悦乎！"));
				break;
			case 7:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("看成败，人生豪迈，只不过是从头再来。"));
				break;
			case 8:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("打而不思则原地踏步，思而不打则心手不一。"));
				break;
			case 9:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("打羽毛球技术不好没关系，但装备一定要好。"));
				break;
			default:
				GUI.Label(new Rect(Screen.width/2, 140+Screen.height/8, Screen.width/2 - 30, 120),string.Format("打过多少羽毛球,却依旧过不好这一生。"));
				break;
			}
				// Ranks keeps its previous values until rankCallBack runs.
				if (GUI.Button(new Rect(Screen.width/2, 210+Screen.height/8, 120, 60), "提交排行"))
				{
					Paihang = true;
					SSWRank.ReportScore(win);
					SSWRank.GetRankAndMyIndex(this, rankCallBack);
				}
				if (GUI.Button(new Rect(Screen.width/2 + 130, 210+Screen.height/8, 120, 60), "退出游戏"))
				{
					// The win count is reported and prefs are saved before quitting.
					SSWRank.ReportScore(win);
					PlayerPrefs.Save();
					Application.Quit();
				}
				if (GUI.Button(new Rect(Screen.width/2, 280+Screen.height/8, 120, 60), "炫耀一下"))
				{
					SSWRank.ReportScore(win);
					// The share text embeds the session win count; the next button uses the loss
					// count instead.
					EasySDK.CallShare(string.Format("玩转羽毛球，轻松胜{0}局!感觉自己棒棒哒，简直帅到没朋友！小伙伴们，敢挑战我吗？让我教你做人！",win));
				}
				if (GUI.Button(new Rect(Screen.width/2 +130, 280+Screen.height/8, 120, 60), "召唤助攻"))
				{
					SSWRank.ReportScore(win);
					EasySDK.CallShare(string.Format("玩转羽毛球，什么仇什么怨！居然让我输了{0}局!快被虐哭了，快来陪我玩，快来教教我。",lose));
				}
			}else{
				// Lists Ranks in order as places 1 to 5, then the raw MyRankIndex.
				GUI.Label(new Rect(Screen.width/2 + 60, 0 + Screen.height/8, Screen.width/2 - 30, 30),string.Format("世界排行"));
				for(int i=0;i<5;i++){
					GUI.Label(new Rect(Screen.width/2, 30*(i+1)+Screen.height/8, Screen.width/2 - 30, 30),string.Format("第 {0} 名：      {1} 胜",i+1,Ranks[i]));
				}
				GUI.Label(new Rect(Screen.width/2, 180+Screen.height/8, Screen.width/2 - 30, 30),string.Format("您的排名: {0}",MyRankIndex));
				if (GUI.Button(new Rect(Screen.width/2,210+Screen.height/8, 120, 60), "退出排行"))
				{
					// Returns to the stats view and reports the win count again.
					Paihang = false;
					SSWRank.ReportScore(win);
				}
				if (GUI.Button(new Rect(Screen.width/2 +130, 210+Screen.height/8, 120, 60), "退出游戏"))
				{
					SSWRank.ReportScore(win);
					PlayerPrefs.Save();
					Application.Quit();
				}
				if (GUI.Button(new Rect(Screen.width/2, 280+Screen.height/8, 120, 60), "炫耀一下"))
				{
					SSWRank.ReportScore(win);
					EasySDK.CallShare(string.Format("玩转羽毛球，轻松胜{0}局!感觉自己棒棒哒，简直帅到没朋友！小伙伴们，敢挑战我吗？让我教你做人！",win));
				}
				if (GUI.Button(new Rect(Screen.width/2 +130, 280+Screen.height/8, 120, 60), "召唤助攻"))
				{
					SSWRank.ReportScore(win);
					EasySDK.CallShare(string.Format("玩转羽毛球，什么仇什么怨！居然让我输了{0}局!快被虐哭了，快来陪我玩，快来教教我。",lose));
				}
			}
		}
	}
}
