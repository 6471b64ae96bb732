/*
 * Runs a round of the balloon game and keeps its saved records. Start builds a weighted gate
 * table, then CreateGate instantiates one gate prefab per stage under Gate, drawing without
 * repeats from a 40-entry pool; GateUp and FinishTurn advance the stage and wrap into a faster
 * turn after totalGate stages. While the status is Run, Update adds score every half second.
 * HitBalloon either pauses for one revive (needs 30 points) or plays the loss, and both paths save
 * score and stage through properties that keep best values in PlayerPrefs; ResetGame then restarts
 * or resumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManage : MonoSingletonBehaviour<GameManage>
{
    #region 变量声明

    public int testId;
    public List<GameObject> goList = new List<GameObject>();
    public Dictionary<int, GateItem> gateDict = new Dictionary<int, GateItem>();
    public GameObject bg;
    public gameStatus gameStatus;
    //设备屏幕的宽高(主相机近剪裁面的右上角)
    [HideInInspector]
    public Vector3 sPos;
    public bool isWait;
    [HideInInspector]
    public int CreateId;
    /// <summary>
    /// Live score of the current run; copied into GameScore when the balloon is hit and copied back
    /// on revive.
    /// </summary>
    public int sorce;
    //出口生成顺序数组
    public List<int> gateArray = new List<int>();
    int gameScore;
    public float gameTime;
    /// <summary>
    /// Revives left this run; HitBalloon needs at least 1 and ResetGame(false) sets it back to 1.
    /// </summary>
    public int reLiveTime = 1;
    //稀有度出口容器
    List<int> expectList = new List<int>();
    int nowLevel;
    public int nowGateId = -1;
    public int totalGate = 40;
    /// <summary>
    /// Lap counter starting at 1; multiplies the score per tick and speed, and divides the isWait
    /// delay.
    /// </summary>
    public int turn = 1;
    /// <summary>
    /// Static so spawners read it in OnEnable without a reference; set to 2 times turn on a new
    /// game and in NextTurn.
    /// </summary>
    public static float speed = 2f;
    int watchTime;
    //总进行的次数
    int attemptTime;
    //出口
    public Transform Gate;
    //气球对象
    public GameObject Balloon;
    //开始界面，结束界面，加载界面气球
    public GameObject BalloonStartUI;
    public GameObject BalloonOverUI;
    public GameObject BalloonLoadingUI;

    //碰撞点对象
    public GameObject player;
    float tiemr;
    /// <summary>
    /// Accumulates frame time toward the next half-second score tick.
    /// </summary>
    float timer;
    /// <summary>
    /// Counts time while isWait is set; reaching 7/turn seconds destroys the first child gate.
    /// </summary>
    public float deTimer;
    public AudioClip failBGM;
    AudioSource au;
    public bool isQuiet;
    Animator anim;
    public float rat;
    public bool isTest;
    /// <summary>
    /// Skin number behind SkinIndex; selects the Balloon/q&lt;n&gt; sprite.
    /// </summary>
    int balloonIndex;
    public float gateProbility;
    //出口权重总值
    int totalWeight;
    public Text tip1;
    public Text levelTip;

    #endregion 变量声明

    #region Unity寿命周期

    void Awake()
    {
        // PlayerController clamps movement to plus or minus these corner values, and rat is width
        // over height in world units.
        sPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 10));
        rat = sPos.x / sPos.y;
        au = GetComponent<AudioSource>();
        watchTime = PlayerPrefs.GetInt("WatchTime");
        // A stored skin of 0, or none, means skin 1; the SkinIndex setter saves it back and
        // applies the sprites.
        SkinIndex = PlayerPrefs.GetInt("skinIndex") == 0 ? 1 : PlayerPrefs.GetInt("skinIndex");
        // A stored 1 means muted.
        IsQuiet = PlayerPrefs.GetInt("IsQuiet") == 1;
    }

    void Start()
    {
        // Ads show three seconds after launch, whatever the game state.
        StartCoroutine(WaitForAD(3));
        gameStatus = gameStatus.Start;
        Input.multiTouchEnabled = false;
        // Fills the 40-index pool that GateCreate draws from.
        ResetGate();
        au.Stop();
        Application.targetFrameRate = 60;
        AttemptTime = PlayerPrefs.GetInt("Attempt", 0);
        ChangeSkin(Resources.Load<Sprite>("Balloon/q" + balloonIndex), Resources.Load<Sprite>("Balloon/r" + balloonIndex));
        anim = Balloon.GetComponent<Animator>();
        // The balloon animation stays off until a hit plays it.
        anim.enabled = false;
        // Must run before any GateCreate: totalWeight, the random range used there, is taken from
        // the table built here.
        CreateProbability();
        totalWeight = expectList.Count;
    }

    private void Update()
    {
        if (gameStatus == gameStatus.Run)
        {
            //每0.5进入一次

            timer += Time.deltaTime;
            if (timer >= 0.5f)
            {
                // Points per tick grow with stage band and turn: stages 0–9 give turn, 10–29 twice
                // turn, later three times; for example turn 2 at stage 15 adds 4 per tick, 8 per
                // second.
                if (nowGateId < 10)
                    sorce += 1 * turn;
                else if (nowGateId < 30)
                    sorce += 2 * turn;
                else
                    sorce += 3 * turn;
                // Resetting to zero rather than subtracting makes each tick wait at least 0.5 s
                // after the previous one.
                timer = 0;
                gameTime += 0.5f;
            }
        }
        if (isWait)
        {
            deTimer += Time.deltaTime;
            // The delay shortens with turns: 7 s in turn 1, 3.5 s in turn 2.
            if (deTimer >= 7f / turn)
            {
                deTimer = 0;
                isWait = false;
                DestoryGate();
            }
        }
    }

    void OnApplicationQuit()
    {
    }
    #endregion

    #region 游戏基本流程

    public void HitBalloon()
    {
        // Revive path: needs a revive left and at least 30 points; the pop animation runs, gates
        // are cleared and FinishTurn is hooked to the UI's revive-success event. Otherwise the
        // hook is removed and the loss plays out over 0.5 s.
        if (reLiveTime >= 1 && sorce >= 30)
        {
            StartCoroutine(DestroyGate(0.5f));
            reLiveTime--;
            GameMessager.Instance.GameToUI_TryToRevive();
            gameStatus = gameStatus.ReLive;
            bg.transform.position = Vector2.zero;
            UnCreate();
            UIMessager.SucceedRevivingEvent += FinishTurn;
        }
        else
        {
            UIMessager.SucceedRevivingEvent -= FinishTurn;
            StartCoroutine(WaitForOver(0.5f));
        }

    }

    //气球飞出去
    public void FinishTurn()
    {
        // Runs after a revive succeeds; on the last stage of a turn it wraps into the next turn,
        // then shows the 1-based stage number.
        if (nowGateId + 1 >= totalGate)
        {
            print("111");
            nowGateId = (nowGateId % totalGate) + 1;
            NextTurn();
        }
        GamePnlScoreTxt.Instance.ChangeGateShow(nowGateId + 1);
    }

    public void GateUp()
    {
        // On the last stage (39 with totalGate 40) the wrap gives 40, and NextTurn then sets it to
        // 0 and raises the turn.
        if (nowGateId + 1 >= totalGate)
        {
            nowGateId = (nowGateId % totalGate) + 1;
            NextTurn();
        }
        else
        {
            nowGateId = (nowGateId % totalGate) + 1;
        }
    }

    public void CreateGate()
    {
        GateCreate(nowGateId);
    }

    public void ResetGame(bool isRelive)
    {
        // Undoes the frozen time, hidden balloon, disabled collider and hidden rope that a hit
        // leaves behind.
        Time.timeScale = 1;
        Balloon.SetActive(true);
        ChangeSkin(Resources.Load<Sprite>("Balloon/q" + balloonIndex), Resources.Load<Sprite>("Balloon/r" + balloonIndex));
        Balloon.GetComponent<PolygonCollider2D>().enabled = true;
        Balloon.transform.Find("Rope").gameObject.SetActive(true);
        PlayerController.Instance.Reset();
        player.SetActive(true);
        bg.transform.position = Vector2.zero;
        // On revive, score and stage come back from the saved copies; NowLevel was saved as stage
        // plus one, so a hit on stage 5 resumes on stage 6.
        if (isRelive)
        {
            //复活
            sorce = GameScore;
            nowGateId = NowLevel;
            GameSource(1);
        }
        else
        {
            // Fresh run: the tip is shown at once and faded out over 2 s, counters and turn go
            // back to start, and the attempt count goes up by one.
            tip1.DOFade(1, 0);
            tip1.DOFade(0, 2);
            nowGateId = 0;
            sorce = 0;
            gameTime = 0;
            reLiveTime = 1;
            AttemptTime++;
            turn = 1;
            speed = 2f * turn;
            GamePnlScoreTxt.Instance.ChangeGateShow(1);
        }

        // Both paths end by building the gate for the current stage.
        CreateGate();
    }

    public void GameOver()
    {
        // Writing through GameScore and NowLevel stores best score and best stage in PlayerPrefs
        // when they are beaten.
        GameScore = sorce;
        NowLevel = nowGateId + 1;
        isWait = false;
        deTimer = 0;
        gameStatus = gameStatus.Over;
        ShotPool.Instance.UnSpawnAll();
        player.SetActive(false);
        Advertisement.Instance.ShowInterstitialInDuration();
        Advertisement.Instance.ShowAdmobBar();
        GameMessager.Instance.GameToUI_GameOverEvent();
        // Clears the gates and refills the draw pool so the next run starts with all 40.
        UnCreate();
        ResetGate();

    }

    /// <summary>
    /// Loss sequence used by HitBalloon: same end state as GameOver, but the balloon animation
    /// plays for the given time before the balloon is hidden and the UI is told.
    /// </summary>
    IEnumerator WaitForOver(float time)
    {
        anim.enabled = true;
        GameScore = sorce;
        NowLevel = nowGateId + 1;
        Balloon.transform.Find("Rope").gameObject.SetActive(false);
        yield return new WaitForSeconds(time);
        Advertisement.Instance.ShowInterstitialInDuration();
        ShotPool.Instance.UnSpawnAll();
        player.SetActive(false);
        anim.enabled = false;
        Balloon.SetActive(false);
        isWait = false;
        deTimer = 0;
        GameMessager.Instance.GameToUI_GameOverEvent();
        Advertisement.Instance.ShowAdmobBar();
        gameStatus = gameStatus.Over;
        UnCreate();
        ResetGate();

    }

    void BoomPlay(bool isPlay)
    {

    }

    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
    }

    IEnumerator WaitForAD(float time)
    {
        yield return new WaitForSeconds(time);
        Advertisement.Instance.ShowChartboostInterstitial();
        Advertisement.Instance.ShowAdmobBar();
    }

    /// <summary>
    /// Revive pause: saves score and stage, disables the balloon's collider so no second hit lands
    /// and plays the animation; after the delay it hides the balloon and freezes time until
    /// ResetGame sets timeScale back to 1. The wait runs in scaled time, so timeScale is zeroed
    /// only after it.
    /// </summary>
    IEnumerator DestroyGate(float time)
    {
        GameScore = sorce;
        NowLevel = nowGateId + 1;
        anim.enabled = true;
        Balloon.GetComponent<PolygonCollider2D>().enabled = false;
        Balloon.transform.Find("Rope").gameObject.SetActive(false);
        ShotPool.Instance.UnSpawnAll();
        player.SetActive(false);
        yield return new WaitForSeconds(time);
        anim.enabled = false;
        Balloon.SetActive(false);
        Time.timeScale = 0;
        isWait = false;
        deTimer = 0;
    }
    #endregion

    #region 其他操作
    /// <summary>
    /// Puts sprite1 on the in-game balloon and the three UI balloons; the rope sprite is chosen by
    /// balloonIndex alone, r2 for skin 1 and r1 for any other.
    /// </summary>
    public void ChangeSkin(Sprite sprite1, Sprite sprite2)
    {
        Balloon.gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
        if (balloonIndex == 1)
        {
            Balloon.transform.Find("Rope").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Balloon/r2");
            BalloonStartUI.transform.Find("Rope").GetComponent<Image>().sprite = Resources.Load<Sprite>("Balloon/r2");
            BalloonOverUI.transform.Find("Rope").GetComponent<Image>().sprite = Resources.Load<Sprite>("Balloon/r2");
            BalloonLoadingUI.transform.Find("Rope").GetComponent<Image>().sprite = Resources.Load<Sprite>("Balloon/r2");
        }
        else
        {
            Balloon.transform.Find("Rope").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Balloon/r1");
            BalloonStartUI.transform.Find("Rope").GetComponent<Image>().sprite = Resources.Load<Sprite>("Balloon/r1");
            BalloonOverUI.transform.Find("Rope").GetComponent<Image>().sprite = Resources.Load<Sprite>("Balloon/r1");
            BalloonLoadingUI.transform.Find("Rope").GetComponent<Image>().sprite = Resources.Load<Sprite>("Balloon/r1");
        }

        BalloonStartUI.GetComponent<Image>().sprite = sprite1;
        BalloonOverUI.GetComponent<Image>().sprite = sprite1;
        BalloonLoadingUI.GetComponent<Image>().sprite = sprite1;
    }

    public void GateCreate(int id)
    {
        bool r = false;
        // Refills the pool once all 40 gates have been used, so a gate repeats only after every
        // one has appeared.
        if (gateArray == null || gateArray.Count == 0)
            ResetGate();
        while (gateArray != null && !r)
        {
            //随机选取出口
            int index = UnityEngine.Random.Range(0, totalWeight);
            //概率等级为1级并且是一级关卡，就让它继续选取出口
            int childIndex = expectList[index];
            // In the first 20 stages of a player's first 20 attempts, level 1 gates are redrawn.
            // expectList holds GateItem ids used as goList indices, so each id must equal its
            // prefab's list position.
            if (nowGateId <= 19 && goList[childIndex].GetComponent<GateItem>().level == 1 && AttemptTime <= 20)
            {
                continue;
            }
            // A draw counts only if that index is still in the pool; it is then removed, otherwise
            // the loop draws again.
            for (int i = 0; i < gateArray.Count; i++)
            {
                if (gateArray[i] == childIndex)
                {
                    //生成后的出口ID
                    CreateId = childIndex;
                    gateArray.Remove(childIndex);
                    r = true;
                }
            }
        }
        r = false;
        GameObject go = null;
        // isTest forces the testId prefab while still using up a pool entry.
        if (isTest)
        {
            go = Instantiate(goList[testId], Gate);
        }
        else
        {

            go = Instantiate(goList[CreateId], Gate);
        }
        // The new gate gets the stage number, not the prefab index.
        go.GetComponent<GateItem>().gateId = id;
    }

    public void UnCreate()
    {
        // Destroy takes effect at frame end, so the first child is still counted at the second
        // check and GetChild(1) is the second gate; deactivating hides each one at once.
        if (transform.childCount > 0)
        {
            GameObject go = transform.GetChild(0).gameObject;
            go.SetActive(false);
            Destroy(go);
        }
        if (transform.childCount > 1)
        {
            GameObject go = transform.GetChild(1).gameObject;
            go.SetActive(false);
            Destroy(go);
        }
    }
    //出口数量重置
    void ResetGate()
    {
        // The pool always holds 0 to 39, whatever totalGate is.
        gateArray = new List<int>();
        for (int i = 0; i < 40; i++)
        {
            gateArray.Add(i);
        }
    }

    //稀有度出口容器创建
    void CreateProbability()
    {
        // Each prefab adds its GateItem id level*10 times, so a level 2 gate is drawn twice as
        // often as a level 1; level 0 adds none and is never drawn.
        foreach (var item in goList)
        {
            int id = item.GetComponent<GateItem>().id;
            for (int i = item.GetComponent<GateItem>().level * 10; i > 0; i--)
            {
                expectList.Add(id);
            }
        }
    }

    public void DestoryGate()
    {
        // Removes the first child gate when the isWait delay ends.
        if (transform.GetChild(0).gameObject != null)
        {
            GameObject go = transform.GetChild(0).gameObject;
            go.SetActive(false);
            Destroy(go);
        }
    }
    public void GameSource(int index)
    {
        // 1 starts the background loop, 2 swaps it for the fail clip once; nothing plays while
        // muted and other values do nothing.
        if (index == 1 && !IsQuiet)
        {
            au.Play();
        }
        else if (index == 2 && !IsQuiet)
        {
            au.Stop();
            au.PlayOneShot(failBGM);
        }

    }

    public void QuietButton()
    {
        // Toggles mute through IsQuiet so the choice is saved; this method does not touch the
        // AudioSource.
        if (!IsQuiet)
        {
            IsQuiet = true;
        }
        else IsQuiet = false;
    }

    public void TweenFade()
    {
        // Both tweens act on the same text's alpha; the fade to zero starts after a 1 s delay.
        levelTip.DOFade(1, 2);
        levelTip.DOFade(0, 1).SetDelay(1);
    }
    //下一轮
    public void NextTurn()
    {
        // Starts a new lap at stage 0 with speed 2*turn, so turn 3 gives 6; spawners pick up the
        // static speed as they are enabled, and the isWait timer restarts.
        turn++;
        nowGateId = 0;
        speed = 2f * turn;
        deTimer = 0f;

        levelTip.text = "TURNS " + turn;
        levelTip.DOFade(1, 2);
        levelTip.DOFade(0, 1).SetDelay(1);
    }
    #endregion

    //评论
    public void Evluate()
    {
        // Android only: opens the store page for the package through an ACTION_VIEW intent on a
        // market URI, started from the current Unity activity.
        string pName = "com.example.protectballoon";
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaClass intent = new AndroidJavaClass("android.content.Intent");
        AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject myuri = new AndroidJavaObject("java.lang.String", "market://details?id=" + pName);
        AndroidJavaObject myintent = new AndroidJavaObject("android.content.Intent", intent.GetStatic<AndroidJavaObject>("ACTION_VIEW"), uri.CallStatic<AndroidJavaObject>("parse", myuri));
        curActivity.Call("startActivity", myintent);
    }

    #region PlayerPrefs调用
    public int GameScore
    {
        // Also raises the stored BestScore when the new value beats it; the getter returns only
        // the in-memory value.
        set
        {
            gameScore = value;
            if (gameScore > PlayerPrefs.GetInt("BestScore", 0))
            {
                PlayerPrefs.SetInt("BestScore", gameScore);
            }
        }
        get
        {
            return gameScore;
        }
    }

    public int NowLevel
    {
        // Same pattern for BestLevel, which holds a 1-based stage.
        set
        {
            nowLevel = value;
            if (nowLevel > PlayerPrefs.GetInt("BestLevel", 0))
            {
                PlayerPrefs.SetInt("BestLevel", nowLevel);
            }
        }
        get
        {
            return nowLevel;
        }
    }

    public int AttemptTime
    {
        // The stored Attempt count is only ever raised by this setter, never lowered.
        set
        {
            attemptTime = value;
            if (attemptTime > PlayerPrefs.GetInt("Attempt", 0))
            {
                PlayerPrefs.SetInt("Attempt", attemptTime);
            }
        }

        get
        {
            return attemptTime;
        }
    }

    public int SkinIndex
    {
        get { return balloonIndex; }
        // Always saves and applies the skin, including when called from Awake.
        set
        {
            balloonIndex = value;
            PlayerPrefs.SetInt("skinIndex", balloonIndex);
            ChangeSkin(Resources.Load<Sprite>("Balloon/q" + balloonIndex), Resources.Load<Sprite>("Balloon/r" + balloonIndex));
        }

    }

    public int WatchTime
    {
        set
        {
            watchTime = value;
            if (watchTime > PlayerPrefs.GetInt("WatchTime", 0))
            {
                PlayerPrefs.SetInt("WatchTime", watchTime);
            }
        }

        get
        {
            return watchTime;
        }
    }

    public bool IsQuiet
    {
        // Stored as 1 or 0; the comparison defaults to 1, so an unset key is written only when
        // switching to unmuted.
        set
        {
            isQuiet = value;
            int index = isQuiet ? 1 : 0;
            if (index != PlayerPrefs.GetInt("IsQuiet", 1))
            {
                PlayerPrefs.SetInt("IsQuiet", index);
            }
        }

        get
        {
            return isQuiet;
        }
    }
    #endregion
}
