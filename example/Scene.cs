/*
 * Builds the game's scene in code: every GameObject with its components and inspector values, the
 * shot pool, forty gate prefabs and two registered resource prefabs. Build returns a Scene whose
 * fields keep the objects that the script drives and prints. Small helpers do the repeated work:
 * Go makes and places an object, Add adds one component, Body makes a colliding sprite, and
 * GatePrefab makes one gate of five kinds chosen by its id.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// The game's scene as the Unity editor would hold it, built in code with its inspector values set.
public class Scene
{
    public GameManage game;
    public UIMessager ui;
    public ShopManage shop;
    public GateManage gateManage;
    public GameObject balloon, shield, shopPanel;
    public GameObject[] uiBalloons;
    public Text score, gate, attempt, gatePanel, nowScore, label;
    public Image logo;
    public SoundBtn sound;

    // a button of the scene calls its handler only while it is shown and interactable
    public static void Press(Button button, System.Action handler)
    {
        if (button.gameObject.activeInHierarchy && button.interactable) handler();
    }

    /// <summary>
    /// The x and y values are world coordinates, set after parenting, so a child lands there
    /// whatever its parent's place; z stays 0, in front of the camera at z -10.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component
    {
        return Go(name, parent, x, y).AddComponent<T>();
    }

    /// <summary>
    /// Gravity is switched off so the object can collide without falling; Shot turns it back on for
    /// thrown pieces.
    /// </summary>
    static GameObject Body(GameObject go)
    {
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<PolygonCollider2D>();
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        return go;
    }

    static DyDown Down(string name, GameObject parent, float x, float y, bool isDown = false)
    {
        var d = Add<DyDown>(name, parent, x, y);
        d.isDown = isDown;
        return d;
    }

    static GameObject UIBalloon(string name)
    {
        var b = Add<Image>(name).gameObject;
        Add<Image>("Rope", b);
        return b;
    }

    // a gate of one of five kinds, at the top of the screen; its static part opens as it enters the screen
    static GameObject GatePrefab(int id, GameObject dart)
    {
        // id % 3 + 1 gives levels 1 to 3, and id % 5 below picks the kind, so id 7 is a level 2
        // thrower gate; y 12 lies above the camera's view, which reaches y 10.
        var root = Go("Gate" + id, null, 0, 12);
        root.AddComponent<DySpawn>();
        var item = root.AddComponent<GateItem>();
        item.id = id;
        item.level = id % 3 + 1;
        var obstacles = Go("Obstacles", root, 0, 12);
        // StaticSpawn gets the Obstacles group in its goList, and every kind below puts its moving
        // parts there. The one exception is the Rock of kind 0, which hangs from the root and so
        // stays active.
        Add<StaticSpawn>("StaticObject", root, 0, 12).goList = new List<GameObject> { obstacles };
        switch (id % 5)
        {
            case 0:
                var rock = Body(Down("Rock", root, -2, 14, true).gameObject);
                rock.GetComponent<DyDown>().isRote = true;
                var block = Body(Go("Block", obstacles, 2, 13));
                block.AddComponent<jointItem>().force = new Vector2(-30, 0);
                block.AddComponent<GravityChange>().gravity = 0.5f;
                Go("Bar", obstacles, 0, 15).AddComponent<Rotate>();
                break;
            case 1:
                var spinner = Down("Spinner", obstacles, 0, 14);
                spinner.isRote = true;
                var orbit = Down("Orbit", spinner.gameObject, 1.5f, 14);
                orbit.isRote = orbit.isRao = orbit.isBoom2 = true;
                orbit.waitTime = 3;
                orbit.mid = spinner.transform;
                Body(orbit.gameObject);
                var burst = Down("Burst", spinner.gameObject, -1.5f, 14);
                burst.isBoom = true;
                burst.waitTime = 2;
                Body(burst.gameObject);
                var shake = Down("Shake", spinner.gameObject, 0, 16);
                shake.isShake = true;
                shake.waitTime = 1;
                shake.gameObject.AddComponent<Animator>().enabled = false;
                break;
            case 2:
                // These Name values match the pool tags ball and arrow that Build gives the
                // ShotPool.
                var thrower = Add<ShotManage>("Thrower", obstacles, -4, 14);
                thrower.shotType = Type.Throw;
                thrower.Name = "ball";
                thrower.shotDirection = new Vector2(1, 1);
                thrower.force = 300;
                var archer = Add<ShotManage>("Archer", obstacles, 4, 14);
                archer.shotType = Type.Other;
                archer.Name = "arrow";
                archer.shotDirection = new Vector2(-3, -1);
                var throwMan = Add<ThorwMange>("ThrowMan", obstacles, 0, 16);
                throwMan.Name = "ball";
                throwMan.throwDir = new Vector2(0, 20);
                break;
            case 3:
                var darts = Add<DartShot>("DartShot", obstacles, -4, 13);
                darts.prefab = dart;
                darts.rateTime = 1.5f;
                // There are three control points: the shooter's own place, then (0,18), then
                // (4,13).
                darts.controlPoints = new[] { darts.transform, Go("P1", obstacles, 0, 18).transform, Go("P2", obstacles, 4, 13).transform };
                break;
            case 4:
                var mover = Go("Mover", obstacles, 0, 14);
                mover.AddComponent<PolygonCollider2D>().enabled = false;
                var path = mover.AddComponent<DOTweenPath>();
                path.duration = 3;
                path.wps = new List<Vector3> { new Vector3(-4, 6), new Vector3(4, 2) };
                mover.AddComponent<DotweenPlay>().waitTime = 0.5f;
                var turner = Add<StaticManage>("Turner", obstacles, 2, 13);
                turner.needAngle = 90;
                turner.waitTime = 0.5f;
                break;
        }
        // The group is hidden before MakePrefab, so the prefab is made with its obstacles off.
        obstacles.SetActive(false);
        return Engine.MakePrefab(root);
    }

    static GameObject Shot(string name)
    {
        var go = Body(Go(name));
        // Shots fall under gravity, unlike the other Body objects.
        go.GetComponent<Rigidbody2D>().gravityScale = 1;
        go.AddComponent<Enable>();
        return Engine.MakePrefab(go);
    }

    public static Scene Build()
    {
        Engine.NewScene();
        // A 1080 by 1920 screen with orthographic size 10 shows y from -10 to 10 and x from -5.625
        // to 5.625, since 10 × 1080 / 1920 = 5.625.
        Screen.width = 1080;
        Screen.height = 1920;
        var s = new Scene();
        var camera = Add<Camera>("Main Camera");
        camera.orthographicSize = 10;
        camera.transform.position = new Vector3(0, 0, -10);

        // The balloon gets a collider and BalloonHit but no rigidbody; its rope hangs one unit
        // below it, at y -5.
        s.balloon = Go("Balloon", null, 0, -4);
        s.balloon.AddComponent<SpriteRenderer>();
        s.balloon.AddComponent<PolygonCollider2D>();
        s.balloon.AddComponent<Animator>();
        s.balloon.AddComponent<BalloonHit>();
        var rope = Go("Rope", s.balloon, 0, -5);
        rope.AddComponent<SpriteRenderer>();
        rope.AddComponent<BalloonRopeAuto>();
        // The order start, over, loading matches the three fields set on GameManage below.
        s.uiBalloons = new[] { UIBalloon("BalloonStartUI"), UIBalloon("BalloonOverUI"), UIBalloon("BalloonLoadingUI") };
        // The shield starts two units above the balloon.
        s.shield = Body(Go("Shield", null, 0, -2));
        s.shield.AddComponent<PlayerController>();

        var poolObject = Go("ShotPool");
        var pool = poolObject.AddComponent<ShotPool>();
        // Pooled shots are kept under the pool's own object, four of each tag.
        pool.parent = poolObject.transform;
        pool.pools = new List<ShotPool.Pool>
        {
            new ShotPool.Pool { tag = "ball", size = 4, prefab = Shot("Ball") },
            new ShotPool.Pool { tag = "arrow", size = 4, prefab = Shot("Arrow") }
        };

        var gameObject = Go("GameManage");
        // The script reads the AudioSource on this object as the music.
        gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "bgm" };
        s.game = gameObject.AddComponent<GameManage>();
        // Gate is GameManage's own transform, and the script reads the gates as its children.
        s.game.Gate = gameObject.transform;
        s.game.bg = Go("Bg");
        s.game.Balloon = s.balloon;
        s.game.BalloonStartUI = s.uiBalloons[0];
        s.game.BalloonOverUI = s.uiBalloons[1];
        s.game.BalloonLoadingUI = s.uiBalloons[2];
        s.game.player = s.shield;
        s.game.failBGM = new AudioClip { name = "fail" };
        s.game.tip1 = Add<Text>("Tip1");
        s.game.levelTip = Add<Text>("LevelTip");
        var dart = Go("Dart");
        dart.AddComponent<SpriteRenderer>();
        dart.AddComponent<BeraMove>();
        dart.AddComponent<Enable>();
        Engine.MakePrefab(dart);
        // There are forty gates, ids 0 to 39: eight of each kind, with 14 at level 1, 13 at level
        // 2 and 13 at level 3.
        for (int i = 0; i < 40; i++) s.game.goList.Add(GatePrefab(i, dart));

        Go("GameLanage").AddComponent<GameLanage>();
        Go("GameMessager").AddComponent<GameMessager>();
        s.ui = Add<UIMessager>("UIMessager");
        s.ui.revivePanel = Go("RevivePanel");
        s.ui.gameOverPanel = Go("GameOverPanel");
        // Both panels start hidden; UIMessager shows them when GameMessager raises its events.
        s.ui.revivePanel.SetActive(false);
        s.ui.gameOverPanel.SetActive(false);
        s.gatePanel = Add<Text>("GamePnlScoreTxt");
        // GateItem writes the gate number into this Text through GamePnlScoreTxt.Instance.
        s.gatePanel.gameObject.AddComponent<GamePnlScoreTxt>();
        s.score = Add<Text>("Score");
        // Score, gate and attempts each get one LevelText, and the three differ only in its flags:
        // none, isLevel or isAttempt.
        s.score.gameObject.AddComponent<LevelText>();
        s.gate = Add<Text>("Level");
        s.gate.gameObject.AddComponent<LevelText>().isLevel = true;
        s.attempt = Add<Text>("Attempt");
        s.attempt.gameObject.AddComponent<LevelText>().isAttempt = true;
        s.nowScore = Add<Text>("NowScore");
        s.nowScore.gameObject.AddComponent<NowScore>();
        s.label = Add<Text>("Tip");
        s.label.gameObject.AddComponent<UIText>().key = "tip";
        s.logo = Add<Image>("Logo");
        var logoText = s.logo.gameObject.AddComponent<UIText>();
        logoText.key = "logo";
        logoText.isLogo = true;
        s.sound = Add<Image>("SoundBtn").gameObject.AddComponent<SoundBtn>();
        s.sound.soundOnSprite = Resources.Load<Sprite>("Sound/on");
        s.sound.soundOffSprite = Resources.Load<Sprite>("Sound/off");

        s.shopPanel = Go("ShopPanel");
        s.shop = s.shopPanel.AddComponent<ShopManage>();
        s.shop.btnSelect = Add<Button>("BtnSelect", s.shopPanel);
        // The child must be named Text, because the script finds the button's label by that name.
        Add<Text>("Text", s.shop.btnSelect.gameObject);
        s.shop.BalloonHead = Add<Image>("BalloonHead", s.shopPanel);
        s.shop.BalloonRope = Add<Image>("BalloonRope", s.shopPanel);
        s.shop.bTargetUI = Add<Text>("BTarget", s.shopPanel);
        s.shop.sTargetUI = Add<Text>("STarget", s.shopPanel);
        s.shop.targetSlider = Add<Slider>("TargetSlider", s.shopPanel);
        s.shop.progress = Go("Progress", s.shopPanel);
        s.shop.watchAD = Go("WatchAD", s.shopPanel);
        s.shop.skinMes = Resources.Load<TextAsset>("SkinMes");
        s.shop.totalIndex = 5;
        // The panel stays hidden until the script opens the shop.
        s.shopPanel.SetActive(false);

        s.gateManage = Add<GateManage>("GateManage");
        var dynamicObject = Add<DySpawn>("Dynamic", s.gateManage.gameObject);
        // Dynamic starts with isMove and isOk off, and its rows sit at y 8, 4 and 0 (8 - 4 × row).
        dynamicObject.isMove = dynamicObject.isOk = false;
        dynamicObject.dTranArray = new List<Transform>();
        for (int row = 0; row < 3; row++) dynamicObject.dTranArray.Add(Go("Row" + row, dynamicObject.gameObject, 0, 8 - 4 * row).transform);
        s.gateManage.dynamicObject = dynamicObject.gameObject;
        // These are registered under resource paths, so loading Object/type0 or Object/type1 gets
        // these prefabs: a DyDown body with isDown on, and a rotating body.
        Engine.RegisterResource("Object/type0", Engine.MakePrefab(Body(Down("type0", null, 0, 0, true).gameObject)));
        var type1 = Body(Go("type1"));
        type1.AddComponent<Rotate>();
        Engine.RegisterResource("Object/type1", Engine.MakePrefab(type1));
        return s;
    }
}
