/*
 * Tests the round flow and the player components: the countdown, winner messages, hex colours, the
 * rule for winning a round, pad steering and its dead zone, trails, score viewers and death
 * rumble. The tests plug in XCI pads and set their axes, and they read rumble back from
 * GamePad.vibration, which is indexed by pad (PlayerIndex.One is 0) and by motor. Time moves only
 * through Engine.Frame, Play and Watch, so each expected delay is a whole number of 0.05 s frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using XboxCtrlrInput;
using XInputDotNetPure;

public class GameTests : World
{
    /// <summary>
    /// Puts a Text beside the CountdownManager; the tests read the countdown's output from that
    /// Text.
    /// </summary>
    static CountdownManager NewCountdown()
    {
        var go = new GameObject("Countdown");
        go.AddComponent<Text>();
        return go.AddComponent<CountdownManager>();
    }

    [Fact]
    public void CountdownShowsEachTextASecondApartWithSoundsThenLetsMotorsMove()
    {
        var countdown = NewCountdown();
        countdown.numbersSound = new AudioClip();
        countdown.goSound = new AudioClip();
        // A new motor has canMove false, and the frame before StartCountdown lets both components
        // start up.
        var motor = NewMotor(1);
        Engine.Frame(FrameTime);
        countdown.StartCountdown();

        // Watch covers 4.5 s (90 frames) and records each text change with its unscaled time; five
        // changes are expected about 1 s apart, within 0.06 s.
        var seen = Watch(countdown.GetComponent<Text>(), 4.5f);

        Assert.Equal(new[] { "3", "2", "1", "Start!", "" }, seen.Select(s => s.text));
        for (int i = 1; i < seen.Count; i++) Assert.Equal(1, seen[i].time - seen[i - 1].time, 0.06);
        // Each of the three digits plays numbersSound and Start! plays goSound, in that order.
        Assert.Equal(new[] { countdown.numbersSound, countdown.numbersSound, countdown.numbersSound, countdown.goSound }, AudioSource.played);
        Assert.True(motor.canMove);
    }

    [Fact]
    public void CountdownWithoutClipsIsSilentAndADestroyedTextEndsIt()
    {
        var countdown = NewCountdown();
        // Only numbersSound is set, and the test expects no clip to play at all, not just the
        // missing one.
        countdown.numbersSound = new AudioClip();
        Engine.Frame(FrameTime);
        countdown.StartCountdown();
        Assert.Equal(new[] { "3", "2", "1", "Start!", "" }, Watch(countdown.GetComponent<Text>(), 4.5f).Select(s => s.text));
        Assert.Empty(AudioSource.played);

        var motor = NewMotor(1);
        // A second run has its Text destroyed 1.5 s in; the motor must be released within the next
        // 0.7 s, sooner than the remaining digits would take.
        countdown.StartCountdown();
        Play(1.5f);
        Object.Destroy(countdown.GetComponent<Text>());
        Play(0.7f);
        Assert.True(motor.canMove);
    }

    [Fact]
    public void WinnerMessagesShowInThePlayersColourThenClearAndCallBack()
    {
        var countdown = NewCountdown();
        // The manager has ID 2 and colour (1, 0, 0), which the message shows as FF0000 around the
        // ID.
        var winner = new Player { Manager = NewPlayer(2) };
        Engine.Frame(FrameTime);
        var text = countdown.GetComponent<Text>();
        int calls = 0;

        countdown.ShowRoundWinner(winner, () => calls++);
        Assert.Equal("Player <color=#FF0000>2</color> has won the round!", text.text);
        // The round message holds for 2 s: there is no callback at 1.9 s, and by 2.1 s the text is
        // cleared and the callback has run once.
        Play(1.9f);
        Assert.Equal(0, calls);
        Play(0.2f);
        Assert.Equal((string.Empty, 1), (text.text, calls));

        // The game message holds twice as long, 4 s, and the count moves from 1 to 2 only after
        // that.
        countdown.ShowGameWinner(winner, () => calls++);
        Assert.Equal("Player <color=#FF0000>2</color> has won the game!", text.text);
        Play(3.9f);
        Assert.Equal(1, calls);
        Play(0.2f);
        Assert.Equal((string.Empty, 2), (text.text, calls));
    }

    [Fact]
    public void HexColorIsRRGGBBInUpperCase()
    {
        // Red 1, green 0.2 and blue 0 become FF, 33 and 00, and the alpha of 0.5 is dropped.
        Assert.Equal("FF3300", HexColorConverter.ColorToHex(new Color(1, 0.2f, 0, 0.5f)));
    }

    [Fact]
    public void RoundIsWonOnlyWithExactlyOnePlayerAlive()
    {
        // Three living players give no winner, one survivor is the winner, and when all are dead
        // there is again no winner; winner is null whenever there is none.
        var players = new[] { new Player(), new Player(), new Player() };
        var mode = new RoundsMode();
        Assert.False(mode.IsGameWon(players, out Player winner));
        Assert.Null(winner);

        players[0].Alive = false;
        players[2].Alive = false;
        Assert.True(mode.IsGameWon(players, out winner));
        Assert.Same(players[1], winner);

        players[1].Alive = false;
        Assert.False(mode.IsGameWon(players, out winner));
        Assert.Null(winner);
    }

    [Fact]
    public void PadTurnsThePlayerClockwiseAndStepsItForward()
    {
        // With speed 2 and maxDegreesDelta 180, a stick held fully right for one 0.5 s frame turns
        // the player 90° from facing +y to facing +x. It then moves 2 × 0.5 = 1 along x, and the
        // indicator child is expected at x = 0.5.
        var motor = NewMotor(1);
        motor.canMove = true;
        XCI.PlugIn(1);
        XCI.SetAxis(1, XboxAxis.LeftStickX, 1);

        Engine.Frame(0.5f);

        Assert.Equal(1, motor.transform.position.x, 3);
        Assert.Equal(0, motor.transform.position.y, 3);
        Assert.Equal(0.5f, motor.transform.children[0].position.x, 3);
    }

    [Fact]
    public void DeadZoneNeitherTurnsNorMovesTheIndicatorAndNothingMovesBeforeTheCountdown()
    {
        var motor = NewMotor(1);
        var indicator = motor.transform.children;
        XCI.PlugIn(1);
        XCI.SetAxis(1, XboxAxis.LeftStickX, 1);
        // Before canMove is set, the stick still turns the indicator to x = 0.5 while the player
        // stays at the origin.
        Engine.Frame(0.5f);
        Assert.Equal(Vector3.zero, motor.transform.position);
        Assert.Equal(0.5f, indicator[0].position.x, 3);

        motor.canMove = true;
        // An axis of 0.09 counts as no input: the indicator is expected at the origin, and the
        // unturned player steps 2 × 0.5 = 1 along +y.
        XCI.SetAxis(1, XboxAxis.LeftStickX, 0.09f);
        Engine.Frame(0.5f);
        Assert.Equal(new Vector3(0, 0, 0), indicator[0].position);
        Assert.Equal(new Vector3(0, 1, 0), motor.transform.position);
    }

    [Fact]
    public void TrailGetsPointsInThePlayersColourAndARespawnStartsANewLine()
    {
        var motor = NewMotor(1);
        motor.canMove = true;
        // At speed 2 for 1 s (20 frames), about ten trail points are expected, coloured like the
        // player, with the newest point at most 0.15 behind the player.
        Play(1);
        var line = motor.lineManager.GetComponent<LineRenderer>();
        Assert.InRange(line.positionCount, 9, 11);
        Assert.Equal(motor.playerManager.color, line.startColor);
        Assert.InRange(motor.transform.position.y - line.GetPosition(line.positionCount - 1).y, 0, 0.15f);

        // Turning the player and then toggling enabled stands for a respawn: a new LineRenderer
        // object is expected and the rotation is reset to identity.
        motor.transform.Rotate(Vector3.forward, 90);
        motor.enabled = false;
        motor.enabled = true;
        Assert.NotSame(line, motor.lineManager.GetComponent<LineRenderer>());
        Assert.Equal(Quaternion.identity, motor.transform.rotation);
    }

    [Fact]
    public void ScoreViewersAreTintedAndShowTallyBarsAndAStrangerIsIgnored()
    {
        // The viewer prefab has an Image and a Text; each player gets one under the container,
        // both tinted in the player's colour, and no bars show until SetScore.
        var viewer = new GameObject("Viewer");
        viewer.AddComponent<Image>();
        viewer.AddComponent<Text>();
        var scores = new GameObject("Scores").AddComponent<ScoreContainerController>();
        scores.PlayerScoreViewerPrefab = viewer;
        var player = new Player { Manager = NewPlayer(1), Score = 3 };

        scores.InitializeScoreController(new[] { player });
        var text = scores.transform.children[0].gameObject.GetComponent<Text>();
        Assert.Equal(player.Manager.color, scores.transform.children[0].gameObject.GetComponent<Image>().color);
        Assert.Equal(player.Manager.color, text.color);
        Assert.Equal("", text.text);

        // A score of 3 draws three bars. A different Player object, even with the same Manager,
        // and a null are both expected to leave the text as it was.
        scores.SetScore(player);
        Assert.Equal("|||", text.text);
        scores.SetScore(new Player { Manager = player.Manager, Score = 5 });
        scores.SetScore(null);
        Assert.Equal("|||", text.text);
    }

    [Fact]
    public void DeathRumblesThePlayersPadForItsDurationAndAllCanBeStilled()
    {
        var vibration = new GameObject("Vibration").AddComponent<VibrationManager>();
        var player = NewPlayer(2);
        vibration.AddPlayerManager(player);

        // The death event invoked with 2 rumbles pad index 1 on both motors at 0.3 and leaves pad
        // 0 still. It still rumbles at 0.45 s and stops by 0.55 s, so its duration lies between
        // the two.
        player.DieEvent.Invoke(2);
        Assert.Equal(new[] { 0f, 0, 0.3f, 0.3f }, new[] { GamePad.vibration[0, 0], GamePad.vibration[0, 1], GamePad.vibration[1, 0], GamePad.vibration[1, 1] });
        Play(0.45f);
        Assert.Equal(0.3f, GamePad.vibration[1, 0]);
        Play(0.1f);
        Assert.Equal(0, GamePad.vibration[1, 0]);

        // Pad Four is set by hand to show that StopAllVibration also zeroes pads the manager never
        // started.
        GamePad.SetVibration(PlayerIndex.Four, 1, 1);
        vibration.StopAllVibration();
        Assert.All(GamePad.vibration.Cast<float>(), v => Assert.Equal(0, v));
    }
}
