// The console start: does the host's part of a phone. It loads build index 0 and reads commands,
// one a line: run S, tap, click NAME, send OBJECT METHOD [TEXT], show.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
Engine.Start(0);
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "run" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        Engine.Run(seconds);
    else if (words[0] == "tap" && words.Length == 1)
        Engine.Tap(false);
    else if (words[0] == "click" && words.Length == 2)
    {
        var button = GameObject.Find(words[1])?.GetComponent<Button>();
        if (button == null) Console.WriteLine($"no active button {words[1]}");
        else
        {
            Engine.Tap(true);
            button.onClick.Invoke();
        }
    }
    else if (words[0] == "send" && words.Length >= 3)
    {
        var target = GameObject.Find(words[1]);
        if (target == null) Console.WriteLine($"no active object {words[1]}");
        else target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
    }
    else if (words[0] == "show" && words.Length == 1)
        Show();
    else
        Console.WriteLine($"unknown command: {line}");
}

static void Show()
{
    var scene = SceneManager.GetActiveScene();
    Console.WriteLine($"scene {scene.buildIndex} {scene.name}");
    foreach (var g in Engine.Active())
    {
        if (g.GetComponent<Text>() is Text text) Console.WriteLine($"  text {g.name}: {text.text}");
        if (g.GetComponent<Button>() != null) Console.WriteLine($"  button {g.name}");
    }
    var gm = UnityEngine.Object.FindObjectOfType<GameManager>();
    foreach (var p in gm ? gm.players : new GameObject[0])
    {
        dynamic c = (object)p.GetComponent<PlayerController>() ?? p.GetComponent<AIController>();
        Console.WriteLine($"  runner {p.name} at {p.transform.position} rank {c.rank} laps {c.lapsCount} checkpoints {c.checkPoints}"
            + $" distance {c.distanceTravalled:F1} {p.GetComponent<CharacterAnimations>().currentState}");
    }
}
