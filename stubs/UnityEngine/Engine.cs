// Stand-in for the rest of the Unity engine that the game's scripts call: time, keyboard, log,
// camera and rendering (no renderer: textures and shaders are plain), sound, animation, lines,
// yield instructions and editor attributes. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { Equals, Plus, Minus }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> pressed = new Dictionary<KeyCode, int>();

        public static bool GetKeyDown(KeyCode key) { return pressed.TryGetValue(key, out int frame) && frame == Time.frameCount; }

        /// <summary>Host-side: the key is down in the next frame played.</summary>
        public static void Press(KeyCode key) { pressed[key] = Time.frameCount + 1; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        /// <summary>Host-side: the host's loop plays while this is true.</summary>
        public static bool isPlaying { get; internal set; } = true;
        public static void Quit() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public void Render()
        {
            var source = new RenderTexture();
            var destination = new RenderTexture();
            foreach (var c in gameObject.components.ToArray())
                if (c is Behaviour b && b.enabled) Send(b, "OnRenderImage", source, destination);
        }
    }

    public class Shader : Object
    {
        public bool isSupported = true;
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public void SetVector(string name, Vector2 value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public Vector2 GetVector(string name) { return (Vector2)values[name]; }
        public float GetFloat(string name) { return (float)values[name]; }
    }

    public class RenderTexture : Object { }

    public static class Graphics
    {
        /// <summary>Host-side: the material of the last blit, null for a plain copy.</summary>
        public static Material lastMaterial { get; private set; }

        public static void Blit(RenderTexture source, RenderTexture dest, Material mat = null) { lastMaterial = mat; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector2[] uv, uv2;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Host-side: the clips played, in order.</summary>
        public static readonly List<AudioClip> played = new List<AudioClip>();
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { played.Add(clip); }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host-side: the state played last.</summary>
        public string currentState;
        public void Play(string stateName) { currentState = stateName; }
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];
        public Color startColor, endColor;
        public float startWidth, endWidth;

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class ExecuteInEditMode : Attribute { }
    public class HideInInspector : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
