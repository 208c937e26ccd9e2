// The game's scene and the SDK's demo scene, built in code as Unity's scene loader builds them
// from the scene files: one object for each role the scripts name, with the components and public
// fields they read. There is no art: sprites show names of a collection of blank placeholders.
using UnityEngine;

/// <summary>
/// Builds the scene objects in code and wires the scripts' public fields by hand. Engine.Load runs
/// Demo or Game with Engine.loading set, so AddComponent does not wake the behaviours here, and
/// Awake runs only after every field below is filled. Make registers each object with the engine;
/// Sound, Solid and Particles add one component each and return the object or component so calls
/// can nest. Under runs last and only sets parents, which decide activity, not position.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Every sprite name the scene passes to Make appears in this list, and all sprites share this
    /// one collection.
    /// </summary>
    static readonly tk2dSpriteCollectionData art = new tk2dSpriteCollectionData
    {
        spriteNames =
        {
            "Title", "Begin", "Begin0", "Back", "Exit", "ChooseLevel", "GameOver", "PlayBg", "ChooseBg", "ball", "win1",
            "win2", "win3", "Lose", "youwin", "net", "Num-", "Num0", "Num1", "Num2", "Num3", "Num4", "Num5", "Num6", "Num7",
            "Head1", "Head2", "Head3", "Head4", "Head5", "Head6", "Head7", "Head8", "SoundOn", "SoundOff", "feedback", "share",
            "Right0", "Shadow", "Hand", "Battledore", "Knife", "Light", "Key", "Shuttle", "Fade", "Pause", "LeftArrow",
            "RightArrow", "UpArrow", "Hit", "NextRound", "MoreGame"
        }
    };

    /// <summary>
    /// z orders objects: Host taps the enabled BoxCollider with the smallest z first. With no
    /// sprite name the object gets no tk2dSprite, so Sprite on it returns null.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z = 0, string sprite = null)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        if (sprite == null) return g;
        tk2dSprite shown = g.AddComponent<tk2dSprite>();
        shown.Collection = art;
        shown.SetSprite(sprite);
        return g;
    }

    static tk2dSprite Sprite(GameObject g)
    {
        return g.GetComponent<tk2dSprite>();
    }

    /// <summary>
    /// The source is only given a clip; it plays once a script calls Play, and Host's show lists
    /// the clip name while it does.
    /// </summary>
    static GameObject Sound(GameObject g, string clip)
    {
        g.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
        return g;
    }

    /// <summary>
    /// In Engine.Contact, a pair where either side is a trigger gets OnTriggerEnter2D or
    /// OnTriggerExit2D; two solids get only OnCollisionEnter2D, and only when contact begins.
    /// </summary>
    static GameObject Solid(GameObject g, string tag, bool trigger)
    {
        g.tag = tag;
        g.AddComponent<Collider2D>().isTrigger = trigger;
        return g;
    }

    // Hangs the objects under the parent, for activity only.
    static void Under(GameObject parent, params GameObject[] children)
    {
        // Setting parent does not move the child, since positions stay world values. A child
        // counts as active only while every parent is active.
        foreach (GameObject child in children) child.transform.parent = parent.transform;
    }

    static ParticleSystem Particles(GameObject g)
    {
        return g.AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// The demo scene needs no camera or art, only the SDK object and the script that drives it.
    /// </summary>
    public static void Demo()
    {
        Make("EasySDK", 0, 0).AddComponent<EasySDK>();
        Make("Demo", 0, 0).AddComponent<Demo>();
    }

    public static void Game()
    {
        GameObject camera = Make("Camera", 0, 0, -10);
        camera.AddComponent<tk2dCamera>();
        camera.AddComponent<CameraController>();
        // EncodeToPNG on this texture yields a blank 64 by 64 image, since the scene has no art.
        Make("EasySDK", 0, 0).AddComponent<EasySDK>().shareimg = new Texture2D(64, 64) { name = "shareimg" };

        GameObject beginBG = Make("BeginBG", 0, 0, 2, "PlayBg");
        GameObject title = Make("Title", 0, 1, -3, "Title");
        GameObject ball = Make("Ball", 0, 0, -3, "ball");
        GameObject chooseBG = Make("ChooseBG", 0, 0, 1, "ChooseBg");
        GameObject rightLight = Make("RightLight", 2.3f, -1.5f, -0.5f, "Light");
        GameObject key = Make("Key", 0, -2.4f, -1, "Key");

        // The shuttle is a solid, so the floor gives it collisions, while the walls, net and
        // rackets give it trigger messages.
        GameObject shuttle = Sound(Solid(Make("Shuttle", -2.2f, -1.6f, -1, "Shuttle"), "Untagged", false), "land");
        Rigidbody2D body = shuttle.AddComponent<Rigidbody2D>();
        // While kinematic, Engine.Frame sets its velocity to zero each frame, so it stays put
        // until a script turns this off. Once it falls, its speed grows by 9.81 × 0.4 = 3.924 per
        // second each second, about 0.065 a frame at time scale 1.
        body.isKinematic = true;
        body.gravityScale = 0.4f;
        GameObject floor = Solid(Make("Floor", 0, -3.1f), "Floor", false);
        Solid(Make("LeftWall", -4.6f, 0), "Wall", true);
        Solid(Make("RightWall", 4.6f, 0), "Wall", true);
        Solid(Make("Net", 0, -1.9f), "Net", true);
        Solid(Make("UpWall", 0, 3.4f), "UpWall", true);
        GameObject servePoint = Make("ServePoint", -2.2f, -1.6f, -1);

        // The player stands on the left, turned to face the net.
        GameObject leftMan = Solid(Make("LeftMan", -2.6f, -2.33f, -1, "Right0"), "Untagged", false);
        // Translate turns each step by this rotation, so with 180 degrees about y a step along x
        // moves the player the other way.
        leftMan.transform.rotation = Quaternion.Euler(0, 180, 0);
        leftMan.AddComponent<tk2dSpriteAnimator>();
        RightPlayerControl player = leftMan.AddComponent<RightPlayerControl>();
        player.MoveSpeed = 2;
        player.JumpHeight = 1;
        player.Shadow = Make("LeftShadow", -2.6f, -2.9f, -0.5f, "Shadow");
        player.Hand1 = Make("LeftHand1", -2.4f, -2, -1.5f, "Hand");
        player.Hand2 = Make("LeftHand2", -2.8f, -2, -1.5f, "Hand");
        player.Stickman = leftMan;
        player.Badminton = shuttle;
        player.ServePoint = servePoint;
        player.StartRotation = new Vector3(0, 180, 0);
        player.EndRotation = new Vector3(0, 180, 120);
        player.StartRotation2 = new Vector3(0, 180, 15);

        GameObject rightMan = Solid(Make("RightMan", 2.6f, -2.33f, -1, "Right0"), "Untagged", false);
        rightMan.AddComponent<tk2dSpriteAnimator>();
        AutoControl computer = rightMan.AddComponent<AutoControl>();
        computer.MoveSpeed = 2;
        computer.JumpHeight = 1;
        computer.Shadow = Make("RightShadow", 2.6f, -2.9f, -0.5f, "Shadow");
        computer.Hand1 = Make("RightHand1", 2.4f, -2, -1.5f, "Hand");
        computer.Hand2 = Make("RightHand2", 2.8f, -2, -1.5f, "Hand");
        computer.Stickman = rightMan;
        computer.Badminton = shuttle;
        computer.EndRotation = new Vector3(0, 0, 120);
        computer.StartRotation2 = new Vector3(0, 0, 15);

        // The two rackets differ only in tag, so a script can tell which side hit.
        GameObject leftRacket = Solid(Make("LeftRacket", -2.3f, -1.8f, -1.6f, "Battledore"), "Battledore", true);
        leftRacket.AddComponent<HoldBattledore>().Battledore = Sprite(leftRacket);
        GameObject rightRacket = Solid(Make("RightRacket", 2.3f, -1.8f, -1.6f, "Battledore"), "Battledore1", true);
        rightRacket.AddComponent<HoldBattledore>().Battledore = Sprite(rightRacket);

        BallMove move = shuttle.AddComponent<BallMove>();
        move.HitVelocity = new[] { new Vector2(100, 150), new Vector2(80, 250), new Vector2(150, 250) };
        move.HitVelocityX = 100;
        move.HitVelocityY = 225;
        move.FloorHeight = floor;
        move.Net = title;
        move.turnSpeed = 10;
        // The particle system sits on the shuttle itself and starts with emission on.
        move.ParticleSys = new[] { Particles(shuttle) };

        // The Fade's BoxCollider is the only one in this scene. At z -5 it lies in front of every
        // button (z -3 or -4), so while it is active and its collider is enabled, every tap goes
        // to the Fade instead.
        GameObject fade = Make("Fade", 0, 0, -5, "Fade");
        // Alpha 0 makes it start clear.
        fade.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
        fade.AddComponent<BoxCollider>();
        fade.AddComponent<Fade>();

        GameObject leftHead = Make("LeftHead", -2.6f, -1.6f, -1.2f, "Head1");
        GameObject rightHead = Make("RightHead", 2.6f, -1.6f, -1.2f, "Head1");
        pref2 prefs = Make("pref2", 0, 0).AddComponent<pref2>();
        prefs.fontSkin = new GUISkin { name = "fontSkin" };
        prefs.fontSkin2 = new GUISkin { name = "fontSkin2" };
        // Indexes 0 to 7 hold textures named Head1 to Head8.
        for (int i = 0; i < 8; i++) prefs.Imagetexture[i] = new Texture { name = "Head" + (i + 1) };
        prefs.LeftMan = leftMan;
        prefs.RightMan = rightMan;
        prefs.LeftHead = leftHead;
        prefs.RightHead = rightHead;
        prefs.LeftKnife = Make("LeftKnife", -2.3f, -1.9f, -1.7f, "Knife");
        prefs.RightKnife = Make("RightKnife", 2.3f, -1.9f, -1.7f, "Knife");

        GameObject soundButton = Sound(Make("SoundButton", 4.2f, 2.8f, -3, "SoundOff"), "bgm");
        GameObject matchSound = Sound(Make("MatchSound", 3.5f, 2.8f, -3, "SoundOff"), "matchbgm");
        // The two sound objects are cross-wired: each script holds the other object's sprite, and
        // Music2 also holds its own.
        soundButton.AddComponent<MusicControl>().SoundButton2 = Sprite(matchSound);
        Music2 music2 = matchSound.AddComponent<Music2>();
        music2.SoundButton = Sprite(matchSound);
        music2.SoundButton2 = Sprite(soundButton);

        GameObject share = Sound(Make("Share", -4.2f, 2.8f, -3, "share"), "click");
        share.AddComponent<Share>();
        GameObject feedback = Make("Feedback", -3.5f, 2.8f, -3, "feedback");
        feedback.AddComponent<Feedback>();
        GameObject score = Sound(Make("Score", 0, 2.8f, -1, "Num-"), "cheer");
        GameObject pause = Make("Pause", 4.2f, 2, -3, "Pause");
        GameObject hit = Sound(Make("Hit", 4, -2.8f, -3, "Hit"), "hit");
        hit.AddComponent<Hit>();
        // The anchors list the three arrows plus the Hit and MatchSound objects, five in all.
        GameObject[] anchors =
        {
            Make("LeftArrow", -4.2f, -2.8f, -3, "LeftArrow"), Make("RightArrow", -3.2f, -2.8f, -3, "RightArrow"),
            Make("UpArrow", 3, -2.8f, -3, "UpArrow"), hit, matchSound
        };
        anchors[0].AddComponent<LeftArrow>();
        anchors[1].AddComponent<RightArrow>();
        anchors[2].AddComponent<UpArrow>();

        GameObject beginButton = Sound(Make("BeginButton", 0, -2.4f, -3, "Begin"), "button");
        BeiginButton begin = beginButton.AddComponent<BeiginButton>();
        begin.BeginBG = beginBG;
        begin.Title = title;
        begin.Ball = ball;
        begin.LeftMan = leftMan;
        begin.RightMan = rightMan;
        begin.ChooseBG = chooseBG;
        begin.RightLight = rightLight;
        begin.Score = score;
        begin.Key = key;
        begin.Anchor = anchors;
        begin.music = new[] { new AudioClip { name = "win" }, new AudioClip { name = "lose" }, new AudioClip { name = "button" } };
        begin.share = share;
        begin.feedback = feedback;

        ScoreManager scores = score.AddComponent<ScoreManager>();
        scores.Score = Sprite(score);
        scores.PlayerScore = Make("PlayerScore", -0.35f, 2.8f, -1, "Num0").GetComponent<tk2dSprite>();
        scores.ComputerScore = Make("ComputerScore", 0.35f, 2.8f, -1, "Num0").GetComponent<tk2dSprite>();
        // The fireworks sit at x = i − 1, so i = 0, 1, 2 gives −1, 0 and 1, above the court in
        // front of the Fade.
        for (int i = 0; i < 3; i++) scores.ParticleSys[i] = Particles(Make("Firework" + (i + 1), i - 1, 1, -4));
        scores.PauseButton = pause;

        PauseControl pauseControl = pause.AddComponent<PauseControl>();
        pauseControl.Ball = ball;
        pauseControl.Button = new[] { beginButton, soundButton, feedback, share };

        GameObject nextRound = Make("NextRound", -1, -1, -4, "NextRound");
        nextRound.AddComponent<NextRound>();
        GameObject moreGame = Make("MoreGame", 1, -1, -4, "MoreGame");
        moreGame.AddComponent<MoreGame>();
        Make("GameEventManager", 0, 0).AddComponent<GameEventManager>();

        // The score digits, pause button, next round and more game objects hang under Score, so
        // while Score is inactive none of them gets Update, OnGUI or taps.
        Under(score, scores.PlayerScore.gameObject, scores.ComputerScore.gameObject, pause, nextRound, moreGame);
        // The serve point hangs only under the player, not the computer.
        Under(leftMan, leftHead, player.Shadow, player.Hand1, player.Hand2, leftRacket, prefs.LeftKnife, servePoint);
        Under(rightMan, rightHead, computer.Shadow, computer.Hand1, computer.Hand2, rightRacket, prefs.RightKnife);
    }
}
