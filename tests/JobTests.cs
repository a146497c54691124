using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, played in the start's own scenes.</summary>
public class JobTests
{
    [Fact]
    public void SplashLoadsTheMenuAfterOneSecond()
    {
        Play.From(0);
        Engine.Run(0.9f);
        Assert.Equal(0, Play.Scene);
        Engine.Run(0.2f);
        Assert.Equal(1, Play.Scene);
    }

    [Fact]
    public void MenuShowsTheSavedLevelPlaysAndExits()
    {
        Play.From(1);
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Engine.Frame();
        Assert.Equal("3", Play.Text("Level"));
        Assert.Equal("Filled", GameObject.Find("Fill").GetComponent<Image>().sprite.name);
        Play.Click("Exit");
        Assert.Equal("U3DToAndroidExit", AndroidJavaObject.calls.Last());
        Play.Click("Play");
        Engine.Frame();
        Assert.Equal(2, Play.Scene);
    }

    [Fact]
    public void PlayerRunsAndJumpsOnATapNotOnUi()
    {
        var player = Play.Level().players[0].GetComponent<PlayerController>();
        var at = player.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(at.x - 4, player.transform.position.x, 3);
        Engine.Tap(true);
        Engine.Frame();
        Assert.True(player.controller.isGrounded);
        Engine.Tap(false);
        Engine.Frame();
        Assert.False(player.controller.isGrounded);
        Assert.Equal(CharacterAnimations.AnimationState.Jumping, player.GetComponent<CharacterAnimations>().currentState);
        // No steering in the air: turned to face +z, it still flies along -x.
        player.transform.eulerAngles = Vector3.zero;
        at = player.transform.position;
        Engine.Frame();
        Assert.Equal(at.z, player.transform.position.z, 3);
        Assert.True(player.transform.position.x < at.x);
    }

    [Fact]
    public void PlayerIsLaunchedByPadsTurnedByWallsAndJumpsOffAlongTheNormal()
    {
        var player = Play.Level().players[0].GetComponent<PlayerController>();
        float top = 0;
        Assert.True(Play.Until(() => player.transform.eulerAngles.y == 90, 5), "turned by the Sliding wall");
        Assert.True(Play.Until(() => (top = Math.Max(top, player.transform.position.y)) > 3, 5), "launched by the pad");
        Assert.True(Play.Until(() => player.transform.eulerAngles.y == -90, 10), "turned by the Jump wall");
        Assert.False(player.controller.isGrounded);
        Engine.Tap(false);
        Engine.Frame();
        Assert.Equal(new Vector3(-1, 0, 0), player.lastMove);
        Assert.Equal(player.jumpFroce, player.verticalVelocity);
    }

    [Fact]
    public void ComputerRunnersJumpAtJumpWallsAndTurnAtWalls()
    {
        var red = Play.Level().players[1].GetComponent<AIController>();
        var controller = red.GetComponent<CharacterController>();
        float top = 0;
        Assert.True(Play.Until(() => (top = Math.Max(top, red.transform.position.y)) > 5, 5), "super jump on the pad");
        Assert.True(Play.Until(() => red.transform.eulerAngles.y == 90, 5), "turned by the Sliding wall");
        Assert.True(Play.Until(() => red.transform.position.x > 0 && !controller.isGrounded, 10));
        Assert.InRange(red.transform.position.x, Scenes.End - 10.5f, Scenes.End - 9.5f);
        Assert.True(Play.Until(() => red.transform.eulerAngles.y == -90, 5), "turned by the Jump wall");
        Assert.Equal(red.jumpFroce, red.verticalVelocity);
    }

    [Fact]
    public void CheckpointsMeasureTheDistanceTravelled()
    {
        var gm = Play.Level();
        var ranking = UnityEngine.Object.FindObjectOfType<RankingSystem>();
        Assert.Equal(new[] { 3f, 29f, 3f, 29f }, ranking.distance);
        Assert.Equal(64, ranking.totalDistance);
        var player = gm.players[0].GetComponent<PlayerController>();
        var red = gm.players[1].GetComponent<AIController>();
        Assert.True(Play.Until(() => player.checkPoints == 1, 2));
        Assert.Same(ranking.rankObjects[0].transform, player.checkPointTransform);
        Assert.Equal(Vector3.Distance(player.transform.position, player.checkPointTransform.position) + 3, player.distanceTravalled, 3);
        Assert.True(Play.Until(() => red.checkPoints == 2, 2));
        Assert.Same(ranking.rankObjects[1].transform, red.checkPointTransform);
        Assert.Equal(Vector3.Distance(red.transform.position, red.checkPointTransform.position) + 32, red.distanceTravalled, 3);
    }

    [Fact]
    public void StandingsFollowTheDistanceTravelled()
    {
        var gm = Play.Level();
        var player = gm.players[0].GetComponent<PlayerController>();
        var computers = gm.players.Skip(1).Select(p => p.GetComponent<AIController>()).ToArray();
        player.enabled = false;
        foreach (var ai in computers) ai.enabled = false;
        // Each order of four distances takes its own branch; the comment's example (10, 40, 25, 30) is one.
        foreach (var d in Orders(new[] { 10f, 25f, 30f, 40f }))
        {
            player.distanceTravalled = d[0];
            for (int i = 0; i < 3; i++) computers[i].distanceTravalled = d[i + 1];
            Engine.Frame();
            Assert.Equal(d.Select(x => d.Count(y => y > x) + 1), computers.Select(ai => ai.rank).Prepend(player.rank));
            Assert.Equal(Enumerable.Range(0, 4).OrderBy(i => -d[i]).Select(i => gm.players[i].name), Enumerable.Range(1, 4).Select(i => Play.Text("Rank" + i)));
        }
    }

    static IEnumerable<float[]> Orders(float[] d) =>
        d.Length == 1 ? new[] { d } : d.SelectMany(x => Orders(d.Where(y => y != x).ToArray()).Select(rest => rest.Prepend(x).ToArray()));

    [Fact]
    public void ThreeLapsEndTheRaceInArrivalOrder()
    {
        var gm = Play.Race();
        Engine.Frame();
        Assert.Equal(new[] { "Red", "Player", "Blue", "Green" }, new[] { gm.firstWinner, gm.secondWinner, gm.thirdWinner, gm.fourthWinner });
        Assert.Equal(3, SecondCheck.lapsCount);
        Assert.True(gm.gameOver);
        Assert.False(Play.Shown("InGame"));
        Assert.True(Play.Shown("Result"));
        Assert.Contains("ChaPing", AndroidJavaObject.calls);
        var winner = GameObject.Find("Red");
        Assert.Equal(180, winner.transform.eulerAngles.y);
        foreach (var p in gm.players)
        {
            Assert.Equal(p == winner ? "HipHopDance" : "Defeated", p.GetComponent<Animator>().triggers.Last());
            Assert.False(((Behaviour)p.GetComponent<PlayerController>() ?? p.GetComponent<AIController>()).enabled);
        }
    }

    [Fact]
    public void ResultScreenShowsTheOrderAndLeaves()
    {
        var gm = Play.Race();
        Engine.Frame();
        Assert.Equal(new[] { gm.firstWinner, gm.secondWinner, gm.thirdWinner, gm.fourthWinner }, new[] { "First", "Second", "Third", "Fourth" }.Select(Play.Text));
        Assert.Equal("1", Play.Text("Level"));
        Play.Click("Next");
        Engine.Frame();
        Assert.Equal(3, Play.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(0, SecondCheck.lapsCount);
        foreach (var (button, scene) in new[] { ("Exit", 1), ("Home", 1) })
        {
            Engine.Frame();
            SecondCheck.lapsCount = 2;
            CanvasScript.instance.levelCompFail.SetActive(true);
            Play.Click(button);
            Engine.Frame();
            Assert.Equal(scene, Play.Scene);
            if (button == "Exit") Assert.Equal(0, SecondCheck.lapsCount);
            Play.Click("Play");
            Engine.Frame();
        }
    }

    [Fact]
    public void PauseFreezesTheGameUntilResumeOrMenu()
    {
        var player = Play.Level().players[0].transform;
        Play.Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("PausePanel"));
        Assert.Equal("ChaPing", AndroidJavaObject.calls.Last());
        var at = player.position;
        Engine.Run(1);
        Assert.Equal(at, player.position);
        Play.Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("PausePanel"));
        Engine.Run(1);
        Assert.NotEqual(at, player.position);
        // Leaving through the pause menu clears the lap counter, or the next race could not finish.
        SecondCheck.lapsCount = 2;
        Play.Click("Pause");
        Play.Click("Menu");
        Engine.Frame();
        Assert.Equal(1, Play.Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, SecondCheck.lapsCount);
    }

    [Fact]
    public void RewardedVideoBuysBoostsThatDoubleTheRun()
    {
        var player = Play.Level().players[0].GetComponent<PlayerController>();
        var ads = ADManage.Instance;
        Assert.Equal(0, PlayerPrefs.GetInt("qiang"));
        Assert.False(Play.Shown("Speed"));
        Play.Click("Buy");
        Assert.Equal("GameVideo1 1", AndroidJavaObject.calls.Last());
        Play.Send("AdSuccessCallBack", "1");
        Engine.Frame();
        Assert.Equal("2", Play.Text("SpeedCount"));
        var at = player.transform.position;
        Play.Click("Speed");
        Engine.Run(0.5f);
        Assert.Equal(at.x - 8, player.transform.position.x, 3);
        Assert.Equal("1", Play.Text("SpeedCount"));
        Engine.Run(1.4f);
        Assert.True(player.isCanAddSpeed);
        Engine.Run(0.2f);
        Assert.False(player.isCanAddSpeed);
        Play.Click("Speed");
        Engine.Frame();
        Assert.False(Play.Shown("Speed"));
        // Back in the menu, the second ADManage goes and the first keeps the count.
        PlayerPrefs.SetInt("qiang", 1);
        Play.Click("Pause");
        Play.Click("Menu");
        Engine.Run(0.1f);
        Assert.Same(ads, ADManage.Instance);
        Assert.Equal(1, PlayerPrefs.GetInt("qiang"));
    }

    [Fact]
    public void AndroidBridgeCallsTheActivityByNameAndAnswersCallbacks()
    {
        Play.From(1);
        Engine.Frame();
        var tool = AndroidTool.single;
        tool.ShowInterstitialAd();
        tool.ShowButtonInterstitialAd();
        tool.KeFu();
        tool.MoreGame();
        tool.TimerAD();
        tool.DeleteAllAD();
        tool.IniVersion();
        tool.ExitCallBack();
        Assert.Equal(new[] { "ChaPing", "BtnChaPing", "KeFu", "MoreGame", "TimerAD", "DeleteAllAD", "Version", "U3DToAndroidExit" }, AndroidJavaObject.calls);
        int first = 0, second = 0;
        AndroidTool.AdCallBack last = () => second++;
        tool.CallAdEvent(AndroidToolEnum.VideoClick, () => first++);
        tool.CallAdEvent(AndroidToolEnum.VideoClick, last);
        Play.Send("AdSuccessCallBack", "1");
        Assert.Equal((0, 1), (first, second));
        tool.RemoveEvent(AndroidToolEnum.VideoClick, last);
        var printed = Play.Printed(() =>
        {
            Play.Send("AdSuccessCallBack", "1");
            Play.Send("AdSuccessCallBack", "one");
        });
        Assert.Equal(1, second);
        Assert.Contains("Exception: 此委托没有数据VideoClick", printed);
        Assert.Contains("FormatException", printed);
    }

    [Fact]
    public void VersionDecidesTheMenuButtons()
    {
        foreach (var (version, kefu, moreGame) in new[] { ("", false, false), ("Vivo", true, false), ("Oppo", true, true) })
        {
            Play.From(1);
            Play.Send("SetVersion", version);
            Assert.Equal(version, AndroidTool.single.GetVersion());
            SceneManager.LoadScene(1);
            Engine.Frame();
            Assert.Equal((kefu, moreGame), (Play.Shown("KeFu"), Play.Shown("MoreGame")));
        }
        Play.Click("KeFu");
        Play.Click("MoreGame");
        Assert.Equal(new[] { "KeFu", "MoreGame" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void AStateChangeFiresItsTriggerOnce()
    {
        var player = Play.Level().players[0];
        player.GetComponent<PlayerController>().enabled = false;
        var animations = player.GetComponent<CharacterAnimations>();
        var triggers = player.GetComponent<Animator>().triggers;
        foreach (var (state, trigger) in new[] {
            (CharacterAnimations.AnimationState.Jumping, "Jumping"), (CharacterAnimations.AnimationState.Swinning, "Swining"),
            (CharacterAnimations.AnimationState.Win, "HipHopDance"), (CharacterAnimations.AnimationState.Defeated, "Defeated"),
            (CharacterAnimations.AnimationState.Running, "Running"), (CharacterAnimations.AnimationState.None, "Running") })
        {
            triggers.Clear();
            animations.currentState = state;
            Engine.Run(0.1f);
            Assert.Equal(new[] { trigger }, triggers);
        }
    }

    [Fact]
    public void CameraFollowsThePlayerAtMostFiftyUnitsASecond()
    {
        var player = Play.Level().players[0].GetComponent<PlayerController>();
        player.enabled = false;
        var camera = UnityEngine.Object.FindObjectOfType<CamerController>();
        var target = player.transform.position + camera.offSet;
        camera.transform.position = target + new Vector3(0, 0, -30);
        Engine.Frame();
        Assert.Equal(29, Vector3.Distance(camera.transform.position, target), 3);
        Engine.Run(1);
        Assert.Equal(target, camera.transform.position);
    }

    [Fact]
    public void ZipLineCarriesThePlayerToItsEndAndGivesBackTheControls()
    {
        var gm = Play.Level();
        var player = gm.players[0].GetComponent<PlayerController>();
        var end = GameObject.Find("ZipEnd").transform.position;
        Assert.True(Play.Until(() => player.transform.eulerAngles.y == 90 && player.transform.position.x > 3, 10));
        Engine.Tap(false);
        Assert.True(Play.Until(() => !player.enabled, 1));
        Assert.True(Play.Until(() => player.enabled, 2));
        Assert.InRange(Vector3.Distance(player.transform.position, end), 0, 0.2f);
        // It lands past the pad: a tap at the wall jumps it off.
        Assert.True(Play.Until(() => player.controller.isGrounded && player.transform.position.x > 19, 1));
        Engine.Tap(false);
        Assert.True(Play.Until(() => gm.fourthWinner != "", 60));
        Assert.Contains("Player", new[] { gm.firstWinner, gm.secondWinner, gm.thirdWinner, gm.fourthWinner });
    }
}
