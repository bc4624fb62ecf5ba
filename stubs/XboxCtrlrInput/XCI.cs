// Stand-in for the XboxCtrlrInput plug-in's XCI, over virtual pads the host plugs in and works.
// Not the plug-in's code.
using UnityEngine;

namespace XboxCtrlrInput
{
    public static class XCI
    {
        const int MaxPads = 4;
        static int plugged;
        static float[,] axes = new float[MaxPads + 1, 6];
        static int[,] pressed = new int[MaxPads + 1, 10];

        public static int GetNumPluggedCtrlrs() { return plugged; }

        public static float GetAxis(XboxAxis axis, int controller) { return axes[controller, (int)axis]; }

        public static bool GetButtonDown(XboxButton button, int controller) { return pressed[controller, (int)button] == Time.frameCount; }

        /// <summary>Host-side: plugs in pads 1 to count, all at rest.</summary>
        public static void PlugIn(int count)
        {
            plugged = count;
            axes = new float[MaxPads + 1, 6];
            pressed = new int[MaxPads + 1, 10];
        }

        /// <summary>Host-side: holds the pad's axis at that value.</summary>
        public static void SetAxis(int controller, XboxAxis axis, float value) { axes[controller, (int)axis] = value; }

        /// <summary>Host-side: the button goes down in the next frame played.</summary>
        public static void Press(int controller, XboxButton button) { pressed[controller, (int)button] = Time.frameCount + 1; }
    }
}
