using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using XboxCtrlrInput;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty world with no pad plugged.</summary>
public abstract class World
{
    protected const float FrameTime = 0.05f;

    protected World()
    {
        Engine.Clear();
        XCI.PlugIn(0);
    }

    protected static void Play(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / FrameTime); i++) Engine.Frame(FrameTime);
    }

    // Plays frames for that long and gives each text the Text changed to, with its time.
    protected static List<(float time, string text)> Watch(Text text, float seconds)
    {
        var seen = new List<(float, string)>();
        for (int i = 0; i < System.Math.Round(seconds / FrameTime); i++)
        {
            string before = text.text;
            Engine.Frame(FrameTime);
            if (text.text != before) seen.Add((Time.unscaledTime, text.text));
        }
        return seen;
    }

    protected static PlayerManager NewPlayer(int id)
    {
        var manager = new GameObject("Player").AddComponent<PlayerManager>();
        manager.ID = id;
        manager.color = new Color(1, 0, 0);
        return manager;
    }

    // A player as the game scene holds it: manager, motor and the pad's input. The motor's
    // playerManager is left unset, so its first OnEnable comes before Start finds it.
    protected static PlayerMotor NewMotor(int id)
    {
        var manager = NewPlayer(id);
        var line = new GameObject("Line");
        line.AddComponent<LineRenderer>();
        line.AddComponent<PlayerLineManager>();
        var motor = manager.gameObject.AddComponent<PlayerMotor>();
        motor.speed = 2;
        motor.maxDegreesDelta = 180;
        motor.directionIndicator = new GameObject("Indicator");
        motor.directionIndicatorDistance = 0.5f;
        motor.lineManagerPrefab = line;
        motor.lineWidth = 0.1f;
        manager.gameObject.AddComponent<ControllerInput>().ControllerID = id;
        return motor;
    }
}
