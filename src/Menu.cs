using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    // Set once the player opens the scoreboard from here, so StartScene stays instead of loading the menu.
    public static bool onClick;

    public void Play()
    {
        SceneManager.LoadScene("Level1");
    }

    public void ScoreBoard()
    {
        onClick = true;
        SceneManager.LoadScene("ScoreBoard");
    }
}
