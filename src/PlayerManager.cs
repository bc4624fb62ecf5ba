using UnityEngine;
using UnityEngine.Events;

public class PlayerManager : MonoBehaviour {

    public int ID;
    public Color color;

    /// <summary>
    /// Raised with the player's ID when the player dies.
    /// </summary>
    public UnityEvent<int> DieEvent = new UnityEvent<int>();

    public static int PlayerCount
    {
        get { return FindObjectsOfType<PlayerManager>().Length; }
    }
}
