// Builds the first level and plays the steps given as arguments, or one step per line of standard
// input. A step is keys joined by '+' with an optional hold time in seconds: "D:1",
// "LeftShift+D:0.5", "W", "-:2" (no key for 2 s). Each step prints the time, the player, the run
// timer, the orc and the scene index.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Stage stage = Stage.Build();
        IEnumerable<string> steps = args.Length > 0 ? args : ReadLines();
        foreach (string step in steps)
        {
            Play(step.Trim());
            Console.WriteLine(Report(stage));
        }
    }

    static IEnumerable<string> ReadLines()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                yield return line;
            }
        }
    }

    // Presses the keys, runs that long (one frame when no time is given) and releases them.
    public static void Play(string step)
    {
        string[] parts = step.Split(':');
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string name in parts[0].Split('+'))
        {
            if (name != "-")
            {
                keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
            }
        }
        keys.ForEach(Engine.Press);
        if (parts.Length > 1)
        {
            Engine.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
        }
        else
        {
            Engine.Step();
        }
        keys.ForEach(Engine.Release);
    }

    public static string Report(Stage stage)
    {
        string player = stage.Player ? "player " + stage.Player.transform.position + " health " + stage.Health.currentHealth + " stamina " + stage.Health.currentStamina : "player gone";
        string orc = stage.Orc ? "orc health " + stage.Orc.GetComponent<OrcMove>().health : "orc gone";
        return string.Format(CultureInfo.InvariantCulture, "t={0:0.00}s {1} timer {2}s {3} scene {4}", Time.time, player, movement.TimeCount, orc, SceneManager.GetActiveScene().buildIndex);
    }
}
