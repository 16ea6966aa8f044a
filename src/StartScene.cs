/*
 * On Awake, loads the "menu" scene and hides the canvas unless Menu.onClick is set.
 * LoadMenuFromScoreBoard does the same on demand, without that check.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour
{
    public GameObject canvas;
    public bool oneTime;
    private void Awake()
    {
        //no auto load scene when it is pause menu
        if (Menu.onClick == true)
        {
            oneTime = true;
        }
        // oneTime is a public field, so ticking it in the Inspector also skips the automatic load.
        if (oneTime == false)
        {
            SceneManager.LoadScene("menu");
            canvas.gameObject.SetActive(false);
            oneTime = true;
        }
    }

    public void LoadMenuFromScoreBoard()
    {
        SceneManager.LoadScene("menu");
        canvas.gameObject.SetActive(false);
    }

}
