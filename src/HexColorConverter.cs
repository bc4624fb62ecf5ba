using UnityEngine;

public static class HexColorConverter {

    /// <summary>
    /// Six upper-case hex digits, RRGGBB, without '#' and alpha.
    /// </summary>
    public static string ColorToHex(Color color)
    {
        return ToByte(color.r).ToString("X2") + ToByte(color.g).ToString("X2") + ToByte(color.b).ToString("X2");
    }

    static int ToByte(float channel)
    {
        return Mathf.FloorToInt(Mathf.Clamp(channel, 0, 1) * 255 + 0.5f);
    }
}
