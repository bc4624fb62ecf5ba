/*
 * Lets UI events load a scene by its name or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonController : MonoBehaviour {

    public string webplayerQuitURL = "//www.game-maker.example/";

    public void LoadLevel(string levelname)
    {
        SceneManager.LoadScene(levelname);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
