using UnityEngine;

/// <summary>
/// Sits on the line prefab and draws one trail with its LineRenderer.
/// </summary>
public class PlayerLineManager : MonoBehaviour {

    public Color color;
    LineRenderer line;

    void Awake()
    {
        line = GetComponent<LineRenderer>();
    }

    public void CreatePoint(Transform point, float width)
    {
        line.startColor = line.endColor = color;
        line.startWidth = line.endWidth = width;
        line.positionCount++;
        line.SetPosition(line.positionCount - 1, point.position);
    }
}
