// Stand-in for the XInputDotNetPure plug-in: four pads whose motor strengths the host can read.
// Not the plug-in's code.
namespace XInputDotNetPure
{
    public enum PlayerIndex { One, Two, Three, Four }

    public static class GamePad
    {
        /// <summary>Host-side: each pad's left and right motor strength.</summary>
        public static readonly float[,] vibration = new float[4, 2];

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            vibration[(int)playerIndex, 0] = leftMotor;
            vibration[(int)playerIndex, 1] = rightMotor;
        }
    }
}
