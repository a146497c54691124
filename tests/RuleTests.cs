/*
 * Checks two game rules through Play's frame-by-frame helpers: the finishing order when runners
 * enter the finish trigger at set lap counts, and where Next leads from the last level. Each test
 * starts the app afresh, which resets the shared lap count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void Finish_PlacesFromLapThreeInArrivalOrder()
    {
        var gm = Play.Level();
        var finish = GameObject.Find("Finish");
        void Pass(int runner) => finish.SendMessage("OnTriggerEnter", gm.players[runner].GetComponent<CharacterController>());
        gm.players[0].GetComponent<PlayerController>().lapsCount = 2;
        foreach (var (runner, laps) in new[] { (1, 1), (2, 2), (3, 2) }) gm.players[runner].GetComponent<AIController>().lapsCount = laps;
        SecondCheck.lapsCount = 3;
        // Runner 1 is only on lap one, so this pass places nobody.
        Pass(1);
        Assert.Equal("", gm.firstWinner);
        // A computer runner finishes on its own third lap, whatever the player's second check says.
        SecondCheck.lapsCount = 2;
        Pass(1);
        SecondCheck.lapsCount = 3;
        Pass(0);
        Pass(3);
        Pass(2);
        Pass(1);
        // Places follow arrival: runner 1 is Red, 0 Player, 3 Green, 2 Blue; runner 1's repeat
        // pass changes nothing.
        Assert.Equal(new[] { "Red", "Player", "Green", "Blue" }, new[] { gm.firstWinner, gm.secondWinner, gm.thirdWinner, gm.fourthWinner });
        Assert.True(gm.gameOver);
    }

    [Fact]
    public void Next_AfterTheLastLevelGoesBackToTheFirst()
    {
        Play.Level();
        SceneManager.LoadScene(6);
        Engine.Frame();
        PlayerPrefs.SetInt("CurrentLevel", 4);
        CanvasScript.instance.levelCompFail.SetActive(true);
        Play.Click("Next");
        Engine.Frame();
        Assert.Equal(2, Play.Scene);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
    }
}
