// The start: the host's part and no more. It registers a menu scene and a game scene, built in
// code as their scene files would be, plugs in two pads, then plays frames and prints what happens.
using System;
using System.Linq;
using Settings;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using XboxCtrlrInput;
using XInputDotNetPure;

static class Program
{
    const float FrameTime = 0.05f;
    static readonly Color[] colors = { new Color(1, 0, 0), new Color(0, 0.5f, 1) };

    static void Main()
    {
        SceneManager.Register("Menu", BuildMenu);
        SceneManager.Register("Game", BuildGame);
        XCI.PlugIn(2);
        SceneManager.LoadScene("Menu");

        Engine.Frame(FrameTime);
        Console.WriteLine("Menu: " + Object.FindObjectOfType<EventSystem>().currentSelectedGameObject.name + " is selected; pad 2 presses A");
        XCI.Press(2, XboxButton.A);
        Engine.Frame(FrameTime);
        Engine.Frame(FrameTime);

        // The game's round logic: players, score, rumble, countdown.
        var players = Object.FindObjectsOfType<PlayerManager>().Select(m => new Player { Manager = m }).ToArray();
        var countdown = Object.FindObjectOfType<CountdownManager>();
        var score = Object.FindObjectOfType<ScoreContainerController>();
        score.InitializeScoreController(players);
        foreach (var p in players) Object.FindObjectOfType<VibrationManager>().AddPlayerManager(p.Manager);
        Console.WriteLine("Game: " + players.Length + " players, camera size " + Camera.main.orthographicSize);
        countdown.StartCountdown();
        Play(4.5f, countdown);

        XCI.SetAxis(1, XboxAxis.LeftStickX, 1);
        XCI.SetAxis(2, XboxAxis.LeftStickX, -0.5f);
        Play(1, countdown);
        foreach (var p in players)
        {
            var motor = p.Manager.GetComponent<PlayerMotor>();
            Console.WriteLine("Player " + p.ID + " at " + motor.transform.position + ", trail of " + motor.lineManager.GetComponent<LineRenderer>().positionCount + " points");
        }

        players[1].Alive = false;
        players[1].Manager.DieEvent.Invoke(players[1].ID);
        Console.WriteLine("Player 2 dies: pad 2 rumbles at " + GamePad.vibration[1, 0]);
        Play(1, countdown);
        Console.WriteLine("Pad 2 rumble after 1 s: " + GamePad.vibration[1, 0]);

        if (new RoundsMode().IsGameWon(players, out Player winner))
        {
            winner.Score++;
            score.SetScore(winner);
            countdown.ShowRoundWinner(winner, () => Console.WriteLine("Round over"));
            Console.WriteLine("Winner: \"" + countdown.GetComponent<Text>().text + "\"");
            Play(2.5f, countdown);
        }
        foreach (var viewer in score.transform.children)
            Console.WriteLine("Score: \"" + viewer.gameObject.GetComponent<Text>().text + "\"");
    }

    // Plays frames for that long, printing each change of the countdown's text.
    static void Play(float seconds, CountdownManager countdown)
    {
        var text = countdown.GetComponent<Text>();
        for (float t = 0; t < seconds; t += FrameTime)
        {
            string before = text.text;
            Engine.Frame(FrameTime);
            Camera.main.Render();
            if (text.text != before) Console.WriteLine(string.Format("{0:F2} s: \"{1}\"", Time.unscaledTime, text.text));
        }
    }

    static void BuildMenu()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var settings = new GameObject("PlayerSettings").AddComponent<PlayerSettings>();
        settings.inputs.AddRange(new[] { InputType.Controller, InputType.Controller });
        settings.addedControllerIDs.AddRange(new[] { 1, 2 });
        var play = new GameObject("Play");
        play.transform.position = new Vector3(0, 1, 0);
        var controller = play.AddComponent<ButtonController>();
        play.AddComponent<Button>().onClick.AddListener(() => controller.LoadLevel("Game"));
        var exit = new GameObject("Exit");
        exit.AddComponent<Button>().onClick.AddListener(exit.AddComponent<ButtonController>().ExitGame);
        new GameObject("Menu").AddComponent<XboxMenuController>().firstSelection = play.GetComponent<Button>();
    }

    static void BuildGame()
    {
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographic = true;
        var rgb = camera.AddComponent<RGBEffect>();
        rgb.rgbShader = new Shader();
        camera.AddComponent<ScreenShake>().rgbEffect = rgb;
        camera.AddComponent<CameraScaler>().displayText = new GameObject("Scale Text").AddComponent<Text>();
        camera.AddComponent<BloomIntensityJitter>().bloomTarget = camera.AddComponent<BloomOptimized>();

        var countdown = new GameObject("Countdown");
        countdown.AddComponent<Text>();
        var manager = countdown.AddComponent<CountdownManager>();
        manager.numbersSound = new AudioClip();
        manager.goSound = new AudioClip();

        var viewer = new GameObject("Score Viewer");
        viewer.AddComponent<Image>();
        viewer.AddComponent<Text>();
        new GameObject("Scores").AddComponent<ScoreContainerController>().PlayerScoreViewerPrefab = viewer;
        new GameObject("Vibration").AddComponent<VibrationManager>();

        var line = new GameObject("Line");
        line.AddComponent<LineRenderer>();
        line.AddComponent<PlayerLineManager>();
        var indicator = new GameObject("Direction Indicator");
        var settings = PlayerSettings.Instance;
        for (int i = 0; i < settings.inputs.Count; i++)
        {
            var player = new GameObject("Player " + (i + 1));
            player.transform.position = new Vector3(i * 4 - 2, 0, 0);
            var playerManager = player.AddComponent<PlayerManager>();
            playerManager.ID = i + 1;
            playerManager.color = colors[i];
            var motor = player.AddComponent<PlayerMotor>();
            motor.speed = 2;
            motor.maxDegreesDelta = 180;
            motor.directionIndicator = indicator;
            motor.directionIndicatorDistance = 0.5f;
            motor.lineManagerPrefab = line;
            motor.lineWidth = 0.1f;
            player.AddComponent<ControllerInput>().ControllerID = settings.addedControllerIDs[i];
        }
    }
}
