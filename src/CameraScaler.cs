/*
 * Sets the main camera's zoom from the player count, lets the = or + and - keys step it by one,
 * and briefly shows the value on a text label. The value sits in a static field, so every instance
 * shares it. Each frame writes it to the orthographic size or to the camera's z position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CameraScaler : MonoBehaviour
{
    public static int cameraScale = 10;
    public Text displayText;

    private Camera mainCamera;
    private bool isShowing = false;

    void Start()
    {
        mainCamera = Camera.main;
        // For 3 players this gives an orthographic size of 12, or a perspective z position of -25.
        if (mainCamera.orthographic)
            cameraScale = PlayerManager.PlayerCount * 4;
        else
            cameraScale = PlayerManager.PlayerCount * -5 - 10;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Equals) || Input.GetKeyDown(KeyCode.Plus))
            cameraScale++;
        else if (Input.GetKeyDown(KeyCode.Minus))
            cameraScale--;

        if(mainCamera.orthographic)
            mainCamera.orthographicSize = cameraScale;
        else
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, cameraScale);
        StartCoroutine(DisplaySize(1));
    }

    IEnumerator DisplaySize(float seconds)
    {
        // Waits for any display already running, so only one coroutine holds isShowing at a time.
        while (isShowing)
            yield return null;

        isShowing = true;
        displayText.text = string.Empty + cameraScale;
        yield return new WaitForSeconds(seconds);
        displayText.text = string.Empty;
        isShowing = false;
    }
}
