using System.Linq;
using UnityEngine;
using Xunit;

// One class: the stand-in's state is static, and xunit runs classes in parallel.
public class GameTests
{
    static GameObject[] All(string name) => Engine.scene.Where(o => o.name == name).ToArray();
    static Vector3[] Positions() => Engine.scene.Select(o => o.transform.position).ToArray();

    static GameObject Started(string name)
    {
        Play.Launch();
        Play.Command("start");
        return All(name).Single();
    }

    // One each period from the spawner, moving at the speed along z, gone after its life.
    static GameObject Spawns(string name, string spawner, float period, float speed, float life)
    {
        var first = Started(name);
        Play.Run(period - 0.1f);
        // At speed -8 and 1.9 s, the first item's z must be the spawner's z minus 15.2, which
        // holds only if it appeared at the spawner when the run started.
        Assert.Equal(All(spawner)[0].transform.position.z + speed * (period - 0.1f), first.transform.position.z, 0.01f);
        // Out of its lane, but not to the right, where obstacles come.
        Play.Command(first.transform.position.x < 0 ? "" : "a");
        Assert.Single(All(name));
        Play.Run(0.2f);
        Assert.Equal(2, All(name).Length);
        Play.Run(life - period - 0.2f);
        Assert.Contains(first, Engine.scene);
        Play.Run(0.2f);
        Assert.DoesNotContain(first, Engine.scene);
        return first;
    }

    static void GameOver()
    {
        // The first obstacle comes in the right lane, so "d" puts the player in its way and 2.5 s
        // lets it arrive.
        Started("obstacle");
        Play.Command("d");
        Play.Run(2.5f);
    }

    [Fact]
    public void StartButtonUnpausesTheGameAndHidesItself()
    {
        Play.Launch();
        // Before "start" the game is paused, so a second of running must leave every position
        // unchanged.
        var still = Positions();
        Play.Run(1);
        Assert.Equal(still, Positions());
        Assert.True(Play.startButton.activeSelf);
        Play.Command("start");
        Assert.False(Play.startButton.activeSelf);
        Play.Run(1);
        Assert.NotEqual(still, Positions());
    }

    [Fact]
    public void KeysMoveThePlayerAmongTheThreeLanes()
    {
        Play.Launch();
        // Lanes sit at -2.5, 0 and 2.5; a second "d" or "a" at an edge leaves the player where it
        // is.
        foreach (var (key, x) in new[] { ("d", 2.5f), ("d", 2.5f), ("a", 0), ("a", -2.5f), ("a", -2.5f) })
        {
            Play.Command(key);
            Assert.Equal(x, All("player")[0].transform.position.x);
        }
    }

    [Fact]
    public void CoinsComeEveryTwoSecondsInALane()
    {
        var first = Spawns("coin", "game manager", 2, -8, 2.7f);
        Assert.Contains(first.transform.position.x, new[] { -2.5f, 0, 2.5f });
    }

    [Fact]
    public void ACoinThatReachesThePlayerScoresAndGoes()
    {
        // The player starts in the middle lane, so one key press puts it in the coin's lane.
        float x = Started("coin").transform.position.x;
        if (x != 0)
        {
            Play.Command(x < 0 ? "a" : "d");
        }
        // The score is read first because the static survives earlier tests.
        int score = coinspeed.Score;
        Play.Run(2.5f);
        Assert.Equal((score + 1).ToString(), Play.score.text);
        // By 2.5 s the collected coin is gone and the one spawned at 2 s remains.
        Assert.Single(All("coin"));
    }

    [Fact]
    public void AnObstacleThatReachesThePlayerEndsTheRun()
    {
        GameOver();
        Assert.True(Play.canvas.activeSelf);
        // A time scale of 0 makes every later deltaTime zero, freezing the scene.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartBringsTheSceneBackPausedWithNoScore()
    {
        GameOver();
        // Score is set after the game ends, so the "0" shown after restart must come from the
        // restart resetting it rather than from a fresh process.
        coinspeed.Score = 3;
        Play.Command("restart");
        Assert.True(Play.startButton.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("0", Play.score.text);
    }

    [Fact]
    public void ObstaclesComeEvery14SecondsTheFirstTwoOnTheRight()
    {
        Assert.Equal(2.5f, Spawns("obstacle", "obstacle spawner", 1.4f, -8, 5).transform.position.x);
        // Spawns has already removed the first obstacle, so index 0 here is the second one.
        Assert.Equal(2.5f, All("obstacle")[0].transform.position.x);
    }

    [Fact]
    public void FloorPiecesComeEveryTwoSecondsAndScroll() => Spawns("floor", "floor spawner", 2, 4, 5);
}
