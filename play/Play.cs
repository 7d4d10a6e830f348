// The start, in the Unity editor's place: builds the scene as build index 0 and plays it at 50 frames a
// second, one command a line from standard input.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Play
{
    const float Frame = 1f / 50;
    public static GameManager manager;
    public static GameObject startButton, canvas;
    public static TextMeshProUGUI score;

    static Play()
    {
        Engine.builds.Add(Build);
    }

    public static void Main()
    {
        Launch();
        Show();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Command(line.Trim());
            Show();
        }
    }

    // A load ends the next frame; the one after it is the new scene's first.
    public static void Launch()
    {
        SceneManager.LoadScene(0);
        Run(2 * Frame);
    }

    public static void Command(string line)
    {
        if (line == "a" || line == "d")
        {
            Engine.keys.Add(line == "a" ? KeyCode.A : KeyCode.D);
            Run(Frame);
        }
        else if (line == "start" && startButton.activeSelf)
        {
            manager.startbut();
        }
        else if (line == "restart" && canvas.activeSelf)
        {
            manager.restart();
            Run(2 * Frame);
        }
        else if (float.TryParse(line, out float seconds))
        {
            Run(seconds);
        }
    }

    static string Shows(GameObject obj) => obj.activeSelf ? "shown" : "hidden";

    static void Show()
    {
        Console.WriteLine($"score {score.text}, start button {Shows(startButton)}, game over {Shows(canvas)}");
        Engine.scene.ForEach(o => Console.WriteLine($"  {o.name} {o.transform.position}"));
    }

    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.Step(Frame);
        }
    }

    // Prefabs stay out of the scene, as in Unity.
    static void Build()
    {
        var coin = new GameObject("coin");
        coin.AddComponent<coinspeed>();
        coin.AddComponent<Collider>();
        // Tagged Player so that movement's contact check ends the run.
        var obstacle = new GameObject("obstacle") { tag = "Player" };
        Set(obstacle.AddComponent<cubemove>(), "speed", 8);
        obstacle.AddComponent<Collider>();
        var floor = new GameObject("floor");
        floor.AddComponent<moveplane>();
        startButton = new GameObject("start button");
        canvas = new GameObject("game over");
        canvas.SetActive(false);
        score = new GameObject("score").AddComponent<TextMeshProUGUI>();

        manager = Add("game manager", 0, 20).AddComponent<GameManager>();
        Set(manager, "coin", coin);
        Set(manager, "startb", startButton);
        Set(manager, "Holdersc", score);
        Set(Add("obstacle spawner", 1, 20).AddComponent<obspwaner>(), "obs", obstacle);
        Set(Add("floor spawner", 0, -10).AddComponent<spawn>(), "spawnGameObject", floor);
        var player = Add("player", 1, 0);
        Set(player.AddComponent<movement>(), "GmCanvas", canvas);
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
    }

    static GameObject Add(string name, float y, float z)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(0, y, z);
        Engine.scene.Add(obj);
        return obj;
    }

    // The scene file sets the private serialized fields.
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
