/*
 * Tests the menus: pad navigation through XboxMenuController, the buttons that load a scene or
 * quit, the grid animation starter, the input select screen, and the single-instance rule of
 * PlayerSettings and ScreenShake. The menu tests build a two-button menu, work an XCI pad's left
 * stick and A button, and read the EventSystem's selection and the clicks counter. xUnit makes a
 * new class instance for each test, so clicks starts at zero every time.
 */
using System;
using System.IO;
using Settings;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using XboxCtrlrInput;
using Object = UnityEngine.Object;

public class MenuTests : World
{
    int clicks;

    // A menu of a button at the top and one below it; clicks on the top one are counted.
    (Button top, Button bottom, EventSystem events) NewMenu()
    {
        var events = new GameObject("EventSystem").AddComponent<EventSystem>();
        var top = new GameObject("Top").AddComponent<Button>();
        // Top sits above Bottom, which stays at the origin, so moving down from Top reaches
        // Bottom.
        top.transform.position = new Vector3(0, 1, 0);
        top.onClick.AddListener(() => clicks++);
        var bottom = new GameObject("Bottom").AddComponent<Button>();
        // firstSelection is what the controller is expected to select in the first frame.
        new GameObject("Menu").AddComponent<XboxMenuController>().firstSelection = top;
        return (top, bottom, events);
    }

    [Fact]
    public void EitherPadMovesTheSelectionAndPressesTheSelectedButton()
    {
        var (top, bottom, events) = NewMenu();
        // Pads 1 and 2 are plugged, and pad 1's stick alone drives the selection.
        XCI.PlugIn(2);
        Engine.Frame(FrameTime);
        Assert.Same(top.gameObject, events.currentSelectedGameObject);

        // Holding the stick down for 0.1 s (two frames) moves the selection to Bottom and holding
        // it up moves it back; the axis is then returned to rest.
        XCI.SetAxis(1, XboxAxis.LeftStickY, -1);
        Play(0.1f);
        Assert.Same(bottom.gameObject, events.currentSelectedGameObject);
        XCI.SetAxis(1, XboxAxis.LeftStickY, 1);
        Play(0.1f);
        XCI.SetAxis(1, XboxAxis.LeftStickY, 0);
        Assert.Same(top.gameObject, events.currentSelectedGameObject);

        Engine.Frame(FrameTime);
        XCI.Press(1, XboxButton.A); // the pads are read in turn: pad 1 in the next frame
        Engine.Frame(FrameTime);
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void NoPadChangesNothingAndADisabledButtonIgnoresA()
    {
        var (top, bottom, events) = NewMenu();
        // With no pad plugged, the same stick and A press leave Top selected and give no click.
        XCI.SetAxis(1, XboxAxis.LeftStickY, -1);
        XCI.Press(1, XboxButton.A);
        Play(0.1f);
        Assert.Same(top.gameObject, events.currentSelectedGameObject);
        Assert.Equal(0, clicks);

        XCI.PlugIn(1);
        // With a pad plugged, A on a non-interactable Top still gives no click.
        top.interactable = false;
        XCI.Press(1, XboxButton.A);
        Engine.Frame(FrameTime);
        Assert.Equal(0, clicks);
    }

    [Fact]
    public void ButtonsLoadTheNamedSceneAndQuit()
    {
        var buttons = new GameObject("Buttons").AddComponent<ButtonController>();
        bool built = false;
        SceneManager.Register("Game", () => built = true);
        // LoadLevel with a registered name runs that scene's builder and leaves the
        // ButtonController destroyed; a destroyed UnityEngine.Object converts to false.
        buttons.LoadLevel("Game");
        Assert.True(built);
        Assert.False(buttons);

        // ExitGame is expected to end play, shown by Application.isPlaying turning false.
        new GameObject("Buttons").AddComponent<ButtonController>().ExitGame();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void AnimationStarterPlaysTheNamedStates()
    {
        var starter = new GameObject("Grid").AddComponent<AnimationStarter>();
        // rotateGridName and upGridname name the states that StartAnimation and PlayGridMover
        // should play, read back from the animator's currentState.
        starter.animator = starter.gameObject.AddComponent<Animator>();
        starter.rotateGridName = "RotateGrid";
        starter.upGridname = "MoveGridUp";
        starter.StartAnimation();
        Assert.Equal("RotateGrid", starter.animator.currentState);
        starter.PlayGridMover();
        Assert.Equal("MoveGridUp", starter.animator.currentState);
    }

    [Fact]
    public void SelectScreenHighlightsOnlyTheChosenInputThenDimsAll()
    {
        var screen = new GameObject("Select").AddComponent<PlayerSelectScreenManager>();
        for (int i = 0; i < 3; i++)
        {
            screen.inputImages[i] = new GameObject("Input").AddComponent<Image>();
            screen.addInputSprite[i] = new Sprite();
            screen.removeInputSprite[i] = new Sprite();
        }

        // Keyboard maps to slot 1: it gets full alpha and its remove sprite while the other two
        // dim to 0.2, and SetInputDisabled dims all three and restores each slot's add sprite.
        screen.SetInputActive(InputType.Keyboard);
        Assert.Equal(new[] { 0.2f, 1, 0.2f }, Array.ConvertAll(screen.inputImages, image => image.color.a));
        Assert.Same(screen.removeInputSprite[1], screen.inputImages[1].sprite);

        screen.SetInputDisabled(InputType.Keyboard);
        Assert.Equal(new[] { 0.2f, 0.2f, 0.2f }, Array.ConvertAll(screen.inputImages, image => image.color.a));
        Assert.Equal(screen.addInputSprite, Array.ConvertAll(screen.inputImages, image => image.sprite));
    }

    [Fact]
    public void PlayerSettingsLogTheInputsAndOutliveSceneLoads()
    {
        var settings = new GameObject("Settings").AddComponent<PlayerSettings>();
        settings.inputs.Add(InputType.Controller);
        settings.inputs.Add(InputType.Mouse);
        // Console output goes to a StringWriter for the first frame only, where the inputs are
        // expected in the order added, and is then restored to standard output.
        var log = new StringWriter();
        Console.SetOut(log);
        Engine.Frame(FrameTime);
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("Inputs: Controller Mouse", log.ToString());

        SceneManager.Register("Game", () => { });
        // Loading another scene is expected to keep the settings object alive and still its
        // Instance.
        SceneManager.LoadScene("Game");
        Assert.True(settings);
        Assert.Same(settings, PlayerSettings.Instance);
    }

    [Fact]
    public void ASecondPlayerSettingsOrScreenShakeRemovesItself()
    {
        var first = new GameObject("Settings").AddComponent<PlayerSettings>();
        var second = new GameObject("Settings").AddComponent<PlayerSettings>();
        var shake = new GameObject("Camera").AddComponent<ScreenShake>();
        var secondShake = new GameObject("Camera").AddComponent<ScreenShake>();
        // Two of each component exist before the frame; the first of each stays and becomes
        // Instance, while the second removes itself, as the bool conversions show.
        Engine.Frame(FrameTime);
        Assert.Equal((true, false, true, false), ((bool)first, (bool)second, (bool)shake, (bool)secondShake));
        Assert.Same(first, PlayerSettings.Instance);
        Assert.Same(shake, ScreenShake.Instance);
    }
}
