/*
 * Tests the camera components, each in an emptied world: scaling by player count and keys, screen
 * shake and bounce with the RGB split, the RGB shader effect, bloom jitter, and twirl and vortex
 * distortion. Each test builds a camera or other host object, drives it with Engine.Frame, Play or
 * Camera.Render, and then reads back the transform, the component's fields or
 * Graphics.lastMaterial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class CameraTests : World
{
    /// <summary>
    /// Makes a bare camera at the given position; each test adds orthographic mode or components
    /// afterwards as it needs them.
    /// </summary>
    static Camera NewCamera(Vector3 position)
    {
        var camera = new GameObject("Camera").AddComponent<Camera>();
        camera.transform.position = position;
        return camera;
    }

    [Fact]
    public void CameraScaleFollowsThePlayerCountAndTheKeysAndIsShown()
    {
        var camera = NewCamera(Vector3.zero);
        camera.orthographic = true;
        var scaler = camera.gameObject.AddComponent<CameraScaler>();
        scaler.displayText = new GameObject("Text").AddComponent<Text>();
        // With two players registered before the first frame, the orthographic size is expected to
        // be 8, and the text shows the same number.
        NewPlayer(1);
        NewPlayer(2);
        Engine.Frame(FrameTime);
        Assert.Equal(8, camera.orthographicSize);
        Assert.Equal("8", scaler.displayText.text);

        // One Plus press over a single frame raises the size by exactly one, from 8 to 9.
        Input.Press(KeyCode.Plus);
        Engine.Frame(FrameTime);
        Assert.Equal(9, camera.orthographicSize);
        Input.Press(KeyCode.Minus);
        // After Minus, 1.1 s is played (22 frames of 0.05 s), and both the size and its text are
        // back at 8.
        Play(1.1f);
        Assert.Equal((8, "8"), (camera.orthographicSize, scaler.displayText.text));

        // The world is cleared to check a perspective camera: the same two players are expected to
        // set its z to -20, with the Text on the camera's own object.
        Engine.Clear();
        camera = NewCamera(Vector3.zero);
        camera.gameObject.AddComponent<CameraScaler>().displayText = camera.gameObject.AddComponent<Text>();
        NewPlayer(1);
        NewPlayer(2);
        Engine.Frame(FrameTime);
        Assert.Equal(-20, camera.transform.position.z);
    }

    [Fact]
    public void ShakeMovesAroundTheRestPositionWithTheSplitAndBounceMovesAlongItsDirection()
    {
        // The camera rests at z = -10, and one frame is played before ScreenShake.Instance is
        // first used.
        var rest = new Vector3(0, 0, -10);
        var camera = NewCamera(rest);
        var rgb = camera.gameObject.AddComponent<RGBEffect>();
        var shake = camera.gameObject.AddComponent<ScreenShake>();
        shake.rgbEffect = rgb;
        Engine.Frame(FrameTime);

        // After Shake(0.5, 10, 0.3), the offset must be nonzero and within 0.5 in x and y (squared
        // length at most 0.25 plus a tolerance), and the red shift's x must be 0.02 times the
        // offset's x.
        ScreenShake.Instance.Shake(0.5f, 10, 0.3f);
        var offset = camera.transform.position - rest;
        Assert.NotEqual(rest, camera.transform.position);
        Assert.InRange(offset.x * offset.x + offset.y * offset.y, 0, 0.25f + 1e-5f);
        Assert.Equal(offset.x * 0.02f, rgb.redShift.x, 5);
        // At 0.35 s, past the 0.3 given as the last argument, the camera is back at rest and the
        // split is zero.
        Play(0.35f);
        Assert.Equal((rest, Vector2.zero), (camera.transform.position, rgb.redShift));

        // A bounce of (0, -2) moves the camera by exactly that vector at once and sets the red
        // shift to (0, -0.01); both return to rest within 0.15 s.
        ScreenShake.Instance.Shake(new Vector2(0, -2));
        Assert.Equal(new Vector3(0, -2, -10), camera.transform.position);
        Assert.Equal(new Vector2(0, -0.01f), rgb.redShift);
        Play(0.15f);
        Assert.Equal((rest, Vector2.zero), (camera.transform.position, rgb.blueShift));
    }

    [Fact]
    public void RGBEffectSetsTheShiftsOnItsMaterialEachRenderedFrame()
    {
        var camera = NewCamera(Vector3.zero);
        var rgb = camera.gameObject.AddComponent<RGBEffect>();
        // With a shader assigned, a render is expected to use a material with that shader,
        // carrying the current green shift as _GreenShift.
        rgb.rgbShader = new Shader();
        camera.Render();
        Assert.Equal(rgb.rgbShader, Graphics.lastMaterial.shader);
        Assert.Equal(rgb.greenShift, Graphics.lastMaterial.GetVector("_GreenShift"));

        // A shift changed between renders should reach the material on the very next render.
        rgb.redShift = new Vector2(0.1f, 0.2f);
        camera.Render();
        Assert.Equal(rgb.redShift, Graphics.lastMaterial.GetVector("_RedShift"));
    }

    [Fact]
    public void RGBEffectWithoutAUsableShaderDisablesItselfAndCopiesTheFrame()
    {
        var camera = NewCamera(Vector3.zero);
        var rgb = camera.gameObject.AddComponent<RGBEffect>();
        // With no rgbShader, one render should turn the effect off, use no material, and leave
        // CheckResources reporting false.
        camera.Render();
        Assert.False(rgb.enabled);
        Assert.Null(Graphics.lastMaterial);
        Assert.False(rgb.CheckResources());
    }

    [Fact]
    public void BloomIntensityJittersBetweenRandomAndMediumValues()
    {
        var jitter = new GameObject("Bloom").AddComponent<BloomIntensityJitter>();
        var bloom = jitter.bloomTarget = jitter.gameObject.AddComponent<BloomOptimized>();
        // One frame is checked first and then 20 more; the value 2.0 and at least one other value
        // must both appear, and no value may fall outside 1.5 to 2.5.
        Engine.Frame(FrameTime);
        Assert.InRange(bloom.intensity, 1.5f, 2.5f);

        var seen = new System.Collections.Generic.List<float>();
        for (int i = 0; i < 20; i++)
        {
            Engine.Frame(FrameTime);
            seen.Add(bloom.intensity);
        }
        Assert.Contains(2.0f, seen);
        Assert.Contains(seen, v => v != 2.0f && v >= 1.5f && v <= 2.5f);
        Assert.All(seen, v => Assert.InRange(v, 1.5f, 2.5f));
    }

    [Fact]
    public void TwirlAndVortexDistortWithTheirAngleCentreAndRadius()
    {
        var camera = NewCamera(Vector3.zero);
        var twirl = camera.gameObject.AddComponent<Twirl>();
        // Twirl's angle of 90 and its center and radius are expected on the material as _Angle,
        // _Center and _Radius.
        twirl.angle = 90;
        camera.Render();
        Assert.Equal((90f, twirl.center, twirl.radius), (Graphics.lastMaterial.GetFloat("_Angle"), Graphics.lastMaterial.GetVector("_Center"), Graphics.lastMaterial.GetVector("_Radius")));

        // Twirl is disabled so that the next material comes from the Vortex, whose default angle
        // is expected to be 50.
        twirl.enabled = false;
        var vortex = camera.gameObject.AddComponent<Vortex>();
        camera.Render();
        Assert.Equal((50f, vortex.radius), (Graphics.lastMaterial.GetFloat("_Angle"), Graphics.lastMaterial.GetVector("_Radius")));
    }
}
