/*
 * Drives the game's scripts through a freshly built scene and checks start-up from saved prefs,
 * the run loop of gates and score, the obstacles, revive and game over, the shop, texts, sound and
 * plug-in calls. Each test calls Play, which can adjust the scene before play mode starts, then
 * advances time with Engine.Frame or Engine.Run and asserts on components, PlayerPrefs and the
 * ordered call log of AndroidActivity.current. PlayerPrefs, Time.timeScale and singletons such as
 * GameLanage.Instance and ShotPool.Instance are shared across tests, so the constructor wipes
 * prefs and tests never run in parallel. ReachRevive and PlayGates build on Play by pressing
 * start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene, fresh, through the game's scripts; the engine stand-in's state is static.
public class GameTests
{
    /// <summary>
    /// Replaced by every Play call, and the properties below read through it, so after a second
    /// Play they refer to the new scene.
    /// </summary>
    Scene s;
    GameManage game => s.game;
    AudioSource music => s.game.GetComponent<AudioSource>();
    /// <summary>
    /// An ordered log, so tests that compare it whole also fix the order in which ads are shown.
    /// </summary>
    List<string> Calls => AndroidActivity.current.calls;

    public GameTests()
    {
        // xUnit makes a new instance per test, so each test starts from an empty save; tests that
        // need saved values set them after this and before Play.
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Calling it twice in one test relaunches the game over the prefs the first run saved, which
    /// is how persistence is checked.
    /// </summary>
    void Play(Action<Scene> beforePlay = null)
    {
        s = Scene.Build();
        // Runs before EnterPlayMode so that fields such as isTest, Screen.height or a registered
        // language resource are already set when play mode starts.
        if (beforePlay != null) beforePlay(s);
        Engine.EnterPlayMode();
        // One 0.1 s frame so start-up code has run before the caller asserts anything.
        Engine.Frame(0.1f);
    }

    void Hit(GameObject obstacle = null)
    {
        // By default hits the first gate under game.Gate, so a run must have started and created a
        // gate.
        Engine.Collide(s.balloon, obstacle ?? game.Gate.GetChild(0).gameObject);
        // Four 0.25 s frames let the game react to the hit, such as ending the run or offering the
        // revive.
        Engine.Run(1, 0.25f);
    }

    // a run scored up to 32 and hit: the revive offer
    void ReachRevive()
    {
        Play();
        s.ui.UIToGame_StartGame();
        // At the first tier the score gains 1 each half second, so 16 s adds 32, above the 30
        // needed for a revive offer.
        Engine.Run(16, 0.25f);
        Hit();
    }

    // a run whose gates are all of one kind (GameManage's test gate)
    void PlayGates(int kind)
    {
        Play(scene =>
        {
            scene.game.isTest = true;
            // Every gate then has the same kind, so Obstacle can find that kind's named parts in
            // the first gate.
            scene.game.testId = kind;
        });
        s.ui.UIToGame_StartGame();
    }

    /// <summary>
    /// Returns null when the name is absent, so later member access on it throws inside the test.
    /// </summary>
    Transform Obstacle(string name) => game.Gate.GetChild(0).Find("Obstacles").Find(name);

    static void RunUntil(Func<bool> done)
    {
        // At most 200 frames of 0.05 s, 10 s of game time; the assert afterwards turns a timeout
        // into a failure instead of an endless loop.
        for (int i = 0; i < 200 && !done(); i++) Engine.Frame(0.05f);
        Assert.True(done());
    }

    /// <summary>
    /// For a rotation about z only, z is sin(θ/2) and w is cos(θ/2), so 2·atan2(z, w) gives θ in
    /// degrees; for 90° both are about 0.7071, atan2 gives 45 and doubling gives 90.
    /// </summary>
    static float Angle(Transform t) => (float)(2 * Math.Atan2(t.rotation.z, t.rotation.w) * 180 / Math.PI);

    [Fact]
    public void LaunchSetsUpFromTheSavedStateAndShowsTheStartUpAdsThreeSecondsLater()
    {
        PlayerPrefs.SetInt("skinIndex", 3);
        PlayerPrefs.SetInt("Attempt", 4);
        PlayerPrefs.SetInt("IsQuiet", 1);
        Play();
        Assert.Equal(new Vector3(5.625f, 10, 0), game.sPos);
        Assert.Equal("q3", s.balloon.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("r1", s.balloon.transform.Find("Rope").GetComponent<SpriteRenderer>().sprite.name);
        Assert.All(s.uiBalloons, b => Assert.Equal("q3", b.GetComponent<Image>().sprite.name));
        Assert.True(game.IsQuiet);
        Assert.Equal("4", s.attempt.text);
        Assert.Equal("Drag the shield to keep the balloon safe", s.label.text);
        Assert.Equal("elogo", s.logo.sprite.name);
        Assert.Equal("on", s.sound.GetComponent<Image>().sprite.name);
        // No call after 2.8 s but one after 3.1 s brackets the three-second delay of the start-up
        // banner.
        Engine.Run(2.8f, 0.1f);
        Assert.Empty(Calls);
        Engine.Run(0.3f, 0.1f);
        Assert.Equal(new[] { "ShowAdmobBar" }, Calls);
    }

    [Fact]
    public void StartBeginsARunOnGateOneWithTheTipFadingAndMusic()
    {
        Play();
        // Cleared first so the next check proves StartGame itself sets the tip back to full alpha.
        game.tip1.color = new Color(1, 1, 1, 0);
        s.ui.UIToGame_StartGame();
        Assert.Equal(1f, game.tip1.color.a);
        Engine.Frame(0.1f);
        Assert.Equal(gameStatus.Run, game.gameStatus);
        // Starting from an empty save, the first start stores 1 as the attempt count.
        Assert.Equal(1, PlayerPrefs.GetInt("Attempt"));
        Assert.Equal("0", s.score.text);
        Assert.Equal("1/40", s.gate.text);
        Assert.Equal("1", s.gatePanel.text);
        Assert.Equal(1, game.Gate.childCount);
        Assert.True(music.isPlaying);
        Engine.Run(2.2f, 0.1f);
        Assert.Equal(0f, game.tip1.color.a);
    }

    [Fact]
    public void DraggingMovesTheShieldByThePointersMotionOnlyInARunAndKeepsItOnScreen()
    {
        Play();
        Engine.PointerDown(new Vector3(540, 960));
        Engine.Run(0.2f, 0.1f);
        Engine.PointerMove(new Vector3(648, 1152));
        Engine.Run(0.2f, 0.1f);
        Engine.PointerUp();
        Engine.Frame(0.1f);
        // Before StartGame the drag must not move the shield, so it stays at its start (0, -2, 0).
        Assert.Equal(new Vector3(0, -2, 0), s.shield.transform.position);

        s.ui.UIToGame_StartGame();
        Engine.PointerDown(new Vector3(540, 960));
        Engine.Run(0.2f, 0.1f);
        Engine.PointerMove(new Vector3(648, 1152));
        Engine.Run(0.2f, 0.1f);
        // A move of (108, 192) pixels moves the shield by (1.125, 2) units, 96 pixels per unit on
        // both axes.
        Assert.Equal(new Vector3(1.125f, 0, 0), s.shield.transform.position);
        Engine.PointerMove(new Vector3(-5000, 1152));
        Engine.Run(0.2f, 0.1f);
        // A far left move stops at x -5.285 instead of following the pointer off screen.
        Assert.Equal(-5.285f, s.shield.transform.position.x, 3);
        Engine.PointerUp();
        Engine.Frame(0.1f);
        Engine.PointerMove(new Vector3(540, 960));
        Engine.Run(0.2f, 0.1f);
        // After PointerUp the pointer's motion no longer reaches the shield.
        Assert.Equal(-5.285f, s.shield.transform.position.x, 3);
    }

    [Fact]
    public void MoveControllerCarriesTheShieldWithThePointerWhileHeld()
    {
        Play();
        // Disabled so only MoveController moves the shield and the result shows its behaviour
        // alone.
        s.shield.GetComponent<PlayerController>().enabled = false;
        var mouse = new GameObject("Mouse").AddComponent<MoveController>();
        mouse.player = s.shield.transform;
        Engine.Frame(0.1f);
        Engine.PointerDown(new Vector3(540, 960));
        Engine.Frame(0.1f);
        Engine.PointerMove(new Vector3(648, 1152));
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(1.125f, 0, 0), s.shield.transform.position);
        Engine.PointerUp();
        Engine.Frame(0.1f);
        Engine.PointerMove(new Vector3(540, 960));
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(1.125f, 0, 0), s.shield.transform.position);
        // The shield is moved directly and never parented to the pointer object.
        Assert.Null(s.shield.transform.parent);
    }

    [Fact]
    public void ScoreGrowsEveryHalfSecondByGateTierTimesTurn()
    {
        Play();
        s.ui.UIToGame_StartGame();
        Engine.Run(2, 0.25f);
        // Two seconds at tier 1 is four half-second ticks of 1 point each: 4.
        Assert.Equal(4, game.sorce);
        game.nowGateId = 10;
        Engine.Run(1, 0.25f);
        // nowGateId 10 is the eleventh gate, at tier 2: two ticks of 2 add 4, giving 8.
        Assert.Equal(8, game.sorce);
        game.nowGateId = 30;
        game.turn = 2;
        Engine.Run(1, 0.25f);
        // At nowGateId 30 with turn 2, two ticks of tier 3 × turn 2 add 12, giving 20.
        Assert.Equal(20, game.sorce);
        Assert.Equal("20", s.score.text);
        // The label shows nowGateId + 1 over the forty gates of a turn.
        Assert.Equal("31/40", s.gate.text);
        Assert.Equal("1", s.attempt.text);
    }

    [Fact]
    public void APassedGateBringsTheNextAndTheOldOneGoesSevenSecondsLater()
    {
        Play();
        s.ui.UIToGame_StartGame();
        var first = game.Gate.GetChild(0).gameObject;
        Engine.Run(7.9f, 0.1f);
        // The first gate lasts about 8 s: still gate 0 at 7.9 s, gate 1 by 8.1 s.
        Assert.Equal(0, game.nowGateId);
        Engine.Run(0.2f, 0.1f);
        Assert.Equal(1, game.nowGateId);
        Assert.Equal(2, game.Gate.childCount);
        Assert.Equal(1, game.Gate.GetChild(1).GetComponent<GateItem>().gateId);
        Assert.Equal("2", s.gatePanel.text);
        Engine.Run(6.8f, 0.1f);
        // Compares through the object's own equality, which counts a destroyed object as null; the
        // old gate survives 6.8 s past the switch but is gone by 7.1 s.
        Assert.True(first != null);
        Engine.Run(0.3f, 0.1f);
        Assert.True(first == null);
        Assert.Equal(1, game.Gate.childCount);
    }

    [Fact]
    public void AGateFallsScaledToTheScreenAndOpensAsItEntersIt()
    {
        Play(scene =>
        {
            Screen.height = 2400;
            scene.game.isTest = true;
        });
        s.ui.UIToGame_StartGame();
        Engine.Frame(0.1f);
        var gate = game.Gate.GetChild(0);
        // The expected rock x depends on the 2400 screen height set before play.
        Assert.Equal(-1.6f, gate.Find("Rock").position.x, 4);
        RunUntil(() => gate.Find("Obstacles").gameObject.activeSelf);
        // The obstacles switch on when the gate has fallen to just under y 10, the height also
        // held in sPos.
        Assert.InRange(gate.position.y, 9.89f, 10);
    }

    [Fact]
    public void LevelOneGatesAreHeldBackForTheFirstTwentyGatesAndEachGateComesOnceATurn()
    {
        Play();
        // Creating gates for nowGateId 0 to 39 draws one whole turn's worth.
        for (int i = 0; i < 40; i++)
        {
            game.nowGateId = i;
            game.CreateGate();
        }
        var items = Enumerable.Range(0, 40).Select(i => game.Gate.GetChild(i).GetComponent<GateItem>()).ToList();
        Assert.All(items.Take(20), item => Assert.NotEqual(1, item.level));
        // The sorted ids equal 0 to 39, so each gate id comes exactly once in the turn.
        Assert.Equal(Enumerable.Range(0, 40), items.Select(item => item.id).OrderBy(id => id));
    }

    [Fact]
    public void AfterTheFortiethGateTheNextTurnComesFasterWithFortyGatesAgain()
    {
        Play();
        s.ui.UIToGame_StartGame();
        // Up to 400 s of 0.1 s frames, enough for all forty gates of the first turn.
        for (int i = 0; i < 4000 && game.turn == 1; i++) Engine.Frame(0.1f);
        Assert.Equal(2, game.turn);
        Assert.Equal(4f, GameManage.speed);
        Assert.Equal("TURNS 2", game.levelTip.text);
        Engine.Frame(0.1f);
        Assert.Equal("1/40", s.gate.text);
        Engine.Run(4.2f, 0.1f);
        Assert.Equal("2/40", s.gate.text);
        // With the second gate of turn 2 showing, 38 of that turn's 40 remain in gateArray.
        Assert.Equal(38, game.gateArray.Count);
        Engine.Run(2, 0.1f);
        Assert.Equal(0f, game.levelTip.color.a);
    }

    [Fact]
    public void SpinnerOrbitShakeAndBurstStartOnceTheirGateOpensAndTheRopeSways()
    {
        PlayGates(1);
        Engine.Run(1.5f, 0.1f);
        var spinner = Obstacle("Spinner");
        var orbit = spinner.Find("Orbit");
        Assert.NotEqual(0f, Angle(spinner));
        Assert.NotEqual(spinner.position.y, orbit.position.y, 2);
        // The orbit circles the spinner at a fixed radius of 1.5.
        Assert.Equal(1.5f, (orbit.position - spinner.position).magnitude, 3);
        Assert.False(spinner.Find("Shake").GetComponent<Animator>().enabled);
        Engine.Run(2, 0.1f);
        // The shake animator stays off at 1.5 s and is on by 3.5 s, once the gate has opened.
        Assert.True(spinner.Find("Shake").GetComponent<Animator>().enabled);
        Assert.NotEqual(0f, spinner.Find("Burst").GetComponent<Rigidbody2D>().velocity.magnitude);
        Assert.Equal(0f, orbit.GetComponent<Rigidbody2D>().velocity.magnitude);
        Engine.Run(1, 0.1f);
        // The orbit only starts moving about a second after the burst does.
        Assert.NotEqual(0f, orbit.GetComponent<Rigidbody2D>().velocity.magnitude);
        Assert.False(orbit.GetComponent<DyDown>().isBoom2);
        Assert.False(spinner.GetComponent<DyDown>().isRote);

        var rope = s.balloon.transform.Find("Rope").GetComponent<BalloonRopeAuto>();
        Assert.Equal(1, rope.index);
        // A quaternion z within ±0.07 keeps the rope's sway within about ±8 degrees.
        Assert.InRange(rope.transform.rotation.z, -0.07f, 0.07f);
    }

    [Fact]
    public void FallingRockSpinsAndStopsOnContactWhilePushedBlockAndBarMove()
    {
        PlayGates(0);
        Engine.Run(1.5f, 0.1f);
        var rock = game.Gate.GetChild(0).Find("Rock");
        // From a start at 14, falling 6 units in 1.5 s means 4 units per second; the check allows
        // one decimal of error.
        Assert.Equal(14f - 2 * 1.5f * 2, rock.position.y, 1);
        var rockAngle = Angle(rock);
        Assert.NotEqual(0f, rockAngle);
        Engine.Collide(rock.gameObject, s.shield);
        Engine.Frame(0.1f);
        // Contact freezes the rock's angle and gives it a gravity scale of 0.2.
        Assert.Equal(rockAngle, Angle(rock), 3);
        Assert.Equal(0.2f, rock.GetComponent<Rigidbody2D>().gravityScale);

        var block = Obstacle("Block").GetComponent<Rigidbody2D>();
        Assert.True(block.velocity.x < 0);
        Engine.Collide(block.gameObject, s.shield);
        // Being pushed by the shield gives the block a gravity scale of 0.5.
        Assert.Equal(0.5f, block.gravityScale);
        Assert.NotEqual(0f, Angle(Obstacle("Bar")));
    }

    [Fact]
    public void ShootersThrowWithGravityAndShootArrowsAlongTheirDirectionFromThePool()
    {
        PlayGates(2);
        Engine.Run(3.2f, 0.1f);
        var shots = GameObject.Find("ShotPool").transform;
        // Pooled shots stay children of ShotPool, so the live ones are the active children.
        var active = Enumerable.Range(0, shots.childCount).Select(shots.GetChild).Where(t => t.gameObject.activeSelf).ToList();
        var arrow = active.Single(t => t.name == "Arrow(Clone)");
        Assert.Equal(new Vector3(-3, -1, 0), (Vector3)arrow.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0f, arrow.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal("a_01", arrow.GetComponent<SpriteRenderer>().sprite.name);
        // 90 + atan(1/3) is about 108.43°; rotating by it points the sprite's local up along the
        // velocity (-3, -1).
        Assert.Equal(90 + Math.Atan(1 / 3.0) * 180 / Math.PI, Angle(arrow), 3);
        var balls = active.Where(t => t.name == "Ball(Clone)").Select(t => t.GetComponent<Rigidbody2D>()).ToList();
        Assert.Equal(2, balls.Count);
        // Balls, unlike the arrow, keep a gravity scale of 0.2, and at least one flies right.
        Assert.Contains(balls, b => b.gravityScale == 0.2f && b.velocity.x > 0);

        Engine.Run(6, 0.1f);
        // Six seconds later the arrow has gone back to the pool, inactive.
        Assert.False(arrow.gameObject.activeSelf);
        // Spawning an unknown name returns null and creates nothing.
        Assert.Null(ShotPool.Instance.Spawn("missing", Quaternion.identity, s.shield));
        ShotPool.Instance.UnSpawnAll();
        Assert.All(Enumerable.Range(0, shots.childCount), i => Assert.False(shots.GetChild(i).gameObject.activeSelf));
    }

    [Fact]
    public void DartsFlyAlongTheirBezierCurve()
    {
        PlayGates(3);
        var dartShot = Obstacle("DartShot");
        RunUntil(() => dartShot.childCount > 0);
        var dart = dartShot.GetChild(0).GetComponent<BeraMove>();
        float highest = 0;
        RunUntil(() =>
        {
            // Tracks the highest point of the dart above its launcher over the whole flight.
            highest = Math.Max(highest, dart.transform.position.y - dartShot.position.y);
            return !dart.isMove;
        });
        Assert.Equal(Obstacle("P2").position, dart.transform.position);
        // The dart ends exactly on P2 and its path peaks about 2.5 above the launcher.
        Assert.Equal(2.5f, highest, 1);
    }

    [Fact]
    public void APathObstacleFollowsItsWaypointsAndStopsOnContactWhileABarTurnsToItsAngle()
    {
        PlayGates(4);
        var mover = Obstacle("Mover");
        // The mover first reaches its waypoint near x -4, and its collider is enabled on the way.
        RunUntil(() => mover.position.x <= -3.99f);
        Assert.True(mover.GetComponent<PolygonCollider2D>().enabled);
        Engine.Run(0.5f, 0.1f);
        var x = mover.position.x;
        // Half a second on it has turned back toward larger x.
        Assert.True(x > -3.9f);
        Engine.Collide(mover.gameObject, s.shield);
        Engine.Run(1, 0.1f);
        // After contact with the shield it no longer moves at all.
        Assert.Equal(x, mover.position.x);
        Assert.InRange(Angle(Obstacle("Turner")), 90, 100);
    }

    [Fact]
    public void AHitEndsARunUnderThirtyPointsAndOffersARevivalFromThirty()
    {
        Play();
        s.ui.UIToGame_StartGame();
        Engine.Run(1, 0.25f);
        // Touching the shield does not end the run; only the gate's obstacle does.
        Hit(s.shield);
        Assert.Equal(gameStatus.Run, game.gameStatus);
        Hit();
        Assert.Equal(gameStatus.Over, game.gameStatus);
        // With about 2 points the run simply ends and no revive is offered.
        Assert.False(s.ui.revivePanel.activeSelf);

        ReachRevive();
        Assert.Equal(gameStatus.ReLive, game.gameStatus);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(s.ui.revivePanel.activeSelf);
        Assert.False(s.balloon.activeSelf);
        // This is the second attempt, since prefs kept the first start of this test, and the score
        // is the 32 from ReachRevive.
        Assert.Equal("ATTEMPT 2 SCORE 32", s.nowScore.text);
    }

    [Fact]
    public void TheRewardedVideoRevivesTheRunAtTheSameScoreOnTheNextGateOnce()
    {
        ReachRevive();
        s.ui.UIToGame_Revive();
        // The game waits for the video in WatchAD and resumes to Run within half a second.
        Assert.Equal(gameStatus.WatchAD, game.gameStatus);
        Engine.Run(0.5f, 0.25f);
        Assert.Contains("ShowRewardedVideo", Calls);
        Assert.Equal(gameStatus.Run, game.gameStatus);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(s.ui.revivePanel.activeSelf);
        Assert.True(s.balloon.activeSelf);
        Assert.Equal(32, game.sorce);
        // The run resumes on the gate after the one that was hit, keeping its score.
        Assert.Equal("4/40", s.gate.text);
        Assert.Equal("4", s.gatePanel.text);
        Assert.Equal(1, game.Gate.childCount);
        Hit();
        // A second hit ends the run, so the revive is offered only once per run.
        Assert.Equal(gameStatus.Over, game.gameStatus);
    }

    [Fact]
    public void GameOverKeepsTheBestsShowsTheAdsAndTheStartButtonPlaysAgain()
    {
        Play();
        s.ui.UIToGame_StartGame();
        // 52 s at 2 points per second gives 104, and at 8 s per gate it is still on the seventh
        // gate, so the tier stays 1.
        Engine.Run(52, 0.25f);
        Hit();
        s.ui.UIToGame_GiveUp();
        Engine.Frame(0.25f);
        Assert.Equal(gameStatus.Over, game.gameStatus);
        Assert.Equal(104, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(7, PlayerPrefs.GetInt("BestLevel"));
        // The launch banner, then an interstitial and a banner at game over.
        Assert.Equal(new[] { "ShowAdmobBar", "ShowInterstitial", "ShowAdmobBar" }, Calls);
        Assert.True(s.ui.gameOverPanel.activeSelf);
        Assert.False(s.ui.revivePanel.activeSelf);
        Assert.Equal("fail", music.lastOneShot.name);
        Assert.False(music.isPlaying);
        Assert.Equal(0, game.Gate.childCount);

        s.ui.UIToGame_StartGame();
        Engine.Run(1, 0.25f);
        Assert.Equal(gameStatus.Run, game.gameStatus);
        Assert.False(s.ui.gameOverPanel.activeSelf);
        Assert.Equal("2", s.attempt.text);
        Assert.Equal("2", s.score.text);
        Hit();
        Assert.Equal(gameStatus.Over, game.gameStatus);
        // The next game over adds only a banner, with no interstitial.
        Assert.Equal(new[] { "ShowAdmobBar", "ShowInterstitial", "ShowAdmobBar", "ShowAdmobBar" }, Calls);
        // The second run's score of 2 is lower, so the saved best stays 104.
        Assert.Equal(104, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void TheShopShowsEachUnlockKindWrapsAroundAndSelectsOnlyUnlockedSkins()
    {
        PlayerPrefs.SetInt("BestScore", 60);
        PlayerPrefs.SetInt("BestLevel", 2);
        PlayerPrefs.SetInt("Attempt", 3);
        Play();
        s.shopPanel.SetActive(true);
        Engine.Frame(0.1f);
        var shop = s.shop;
        var expected = new[]
        {
            ("Achieve 50 points", "50/50", true), ("Achieve level 5", "2/5", false), ("Attempt 3 times", "3/3", true), ("Watch 2 videos", "0/2", false)
        };
        foreach (var (goal, progress, unlocked) in expected)
        {
            shop.BtnRight();
            // Progress is capped at the goal (best 60 shows 50/50), and Select is only
            // interactable for a met goal.
            Assert.Equal((goal, progress, unlocked), (shop.bTargetUI.text, shop.sTargetUI.text, shop.btnSelect.interactable));
        }
        Assert.True(shop.watchAD.activeSelf);
        // The video skin shows the watch button in place of Select.
        Assert.False(shop.btnSelect.gameObject.activeSelf);
        shop.BtnRight();
        Assert.Equal(1, shop.skinIndex);
        shop.BtnLeft();
        // Skins run 1 to 5 and wrap both ways: right from 5 gives 1, left from 1 gives 5.
        Assert.Equal(5, shop.skinIndex);

        shop.BtnLeft();
        shop.BtnLeft();
        // Skin 3, the level-5 goal at 2/5, is locked, so pressing Select leaves the balloon on q1.
        Scene.Press(shop.btnSelect, shop.Select);
        Assert.Equal("q1", s.balloon.GetComponent<SpriteRenderer>().sprite.name);
        shop.BtnLeft();
        // The slider uses the uncapped ratio: best score 60 over goal 50 is 1.2.
        Assert.Equal(1.2f, shop.targetSlider.value);
        Scene.Press(shop.btnSelect, shop.Select);
        Assert.Equal(2, PlayerPrefs.GetInt("skinIndex"));
        Assert.Equal("q2", s.balloon.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("r1", s.balloon.transform.Find("Rope").GetComponent<SpriteRenderer>().sprite.name);
        Assert.All(s.uiBalloons, b => Assert.Equal("q2", b.GetComponent<Image>().sprite.name));
        Assert.Equal("SELECTED", shop.btnSelect.transform.Find("Text").GetComponent<Text>().text);
        Assert.False(shop.btnSelect.interactable);
    }

    [Fact]
    public void WatchingVideosUnlocksTheVideoSkin()
    {
        Play();
        s.shopPanel.SetActive(true);
        Engine.Frame(0.1f);
        // Left from the first skin wraps to skin 5, the video skin.
        s.shop.BtnLeft();
        for (int i = 1; i <= 2; i++)
        {
            s.shop.OnWatchVideoGetCoinBtnClick();
            Engine.Frame(0.1f);
            // Each watched video adds one to the saved count shown against the goal of 2.
            Assert.Equal(i + "/2", s.shop.sTargetUI.text);
        }
        Assert.False(s.shop.watchAD.activeSelf);
        Scene.Press(s.shop.btnSelect, s.shop.Select);
        Assert.Equal("q5", s.balloon.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("WatchTime"));
    }

    [Fact]
    public void TextsFollowTheMachinesLanguageAndAMissingKeyGivesNull()
    {
        Play();
        Assert.Equal(Language.English, GameLanage.Instance.gameLanguage);
        Assert.Equal("SCORE", GameLanage.Instance.GetTextForValue("score"));
        Assert.Null(GameLanage.Instance.GetTextForValue("missing"));
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // Set before Play so the game picks its language from this culture at start-up.
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            Play();
        }
        finally
        {
            // Restored in finally so the culture comes back even when Play throws.
            CultureInfo.CurrentUICulture = culture;
        }
        Assert.Equal(Language.Chinese, GameLanage.Instance.gameLanguage);
        Assert.Equal("拖动护盾保护气球", s.label.text);
        Assert.Equal("clogo", s.logo.sprite.name);
        Assert.Equal("分数", GameLanage.Instance.GetTextForValue("score"));

        // a line without a colon, a repeated key and a closing newline: the rest still loads, the last value wins
        Play(scene => Engine.RegisterResource("Language/EnglishMes", new TextAsset("score:SCORE\nnote\nscore:POINTS\nselect:SELECT\n")));
        Assert.Equal("POINTS", GameLanage.Instance.GetTextForValue("score"));
        Assert.Equal("SELECT", GameLanage.Instance.GetTextForValue("select"));
    }

    [Fact]
    public void QuietIsSavedAndSilencesTheMusicWhileTheSoundButtonShowsIt()
    {
        Play();
        s.sound.OnSoundBtnClick();
        // Both the button's handler and the manager's toggle run, as a click on the sound button
        // would do.
        game.QuietButton();
        Assert.Equal("off", s.sound.GetComponent<Image>().sprite.name);
        // Relaunch checks that quiet was saved and the button shows it again.
        Play();
        Assert.True(game.IsQuiet);
        Assert.Equal("off", s.sound.GetComponent<Image>().sprite.name);
        s.ui.UIToGame_StartGame();
        Assert.False(music.isPlaying);
        s.sound.OnSoundBtnClick();
        game.QuietButton();
        Assert.Equal("on", s.sound.GetComponent<Image>().sprite.name);
        // The default of 1 makes this pass only if 0 was really written.
        Assert.Equal(0, PlayerPrefs.GetInt("IsQuiet", 1));
        s.ui.UIToGame_StartGame();
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void RatingOpensTheStorePageThroughAnAndroidIntent()
    {
        Play();
        // Evluate sends an Android intent to view the store page; the rating call is logged after
        // it.
        game.Evluate();
        Advertisement.Instance.ShowRateApp();
        Assert.Equal(new[]
        {
            "startActivity android.content.Intent(android.content.Intent.ACTION_VIEW, android.net.Uri(market://details?id=com.example.protectballoon))",
            "ShowRateApp"
        }, Calls);
    }

    [Fact]
    public void AdsAndAnalyticsReachThePlugIn()
    {
        Play();
        var ad = Advertisement.Instance;
        ad.ShowAdmobBar();
        ad.HideAdmobBar();
        ad.ShowAdmobRect();
        ad.HideAdmobRect();
        ad.ShowInterstitial();
        ad.FlurryLogEvent(3);
        ad.InitAdsInGame();
        ad.SubmitScore(1, 100);
        ad.ShowLeaderboard(1);
        // SubmitScore and ShowLeaderboard add nothing to the log, so only seven calls appear.
        Assert.Equal(new[] { "ShowAdmobBar", "HideAdmobBar", "ShowAdmobRect", "HideAdmobRect", "ShowInterstitial", "FlurryLogEvent 3", "InitAdsInGame" }, Calls);
    }

    [Fact]
    public void AGateFromTextPlacesTheDynamicObjectsItNames()
    {
        Play();
        // The parsed text gives one type0 object and one type1 object.
        s.gateManage.Init("1 0 2/1 1 0");
        var type0 = GameObject.Find("type0(Clone)").transform.position;
        var type1 = GameObject.Find("type1(Clone)").transform.position;
        Assert.Equal(0f, type0.y);
        // type0 sits at y 0 somewhere within the screen's ±5.625.
        Assert.InRange(type0.x, -5.625f, 5.625f);
        Assert.Equal(8f, type1.y);
        // type1 sits at y 8 on one screen edge, left or right.
        Assert.Equal(5.625f, Math.Abs(type1.x));
    }
}
