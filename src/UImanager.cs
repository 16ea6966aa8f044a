/*
 * Runs the in-game score and the game-over screen. While play continues, a repeating invoke raises
 * the score. gameOverActivated stores the best score, picks a medal, shows the buttons and freezes
 * time through Pause. Each frame, Update redraws the score and calls Revive, which waits for the
 * ad component's adFinished flag, restores the car, then blinks it while delayTimer runs down
 * before the collider returns. Time.timeScale is the shared switch between play and pause, so the
 * scene-loading buttons set it back to 1 first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LetterboxCamera;
using UnityEngine.Advertisements;

public class UImanager : MonoBehaviour
{
    [Header("Score Text")]
    [SerializeField] public TextMeshProUGUI scoreText;
    [SerializeField] public TextMeshProUGUI currentScoreOnGameOver;
    [SerializeField] public TextMeshProUGUI trophyScore;
    [SerializeField] public TextMeshProUGUI highscoreText;

    [Header("Buttons")]
    [SerializeField] public Button[] buttons;
    [SerializeField] public Button pauseButton;

    [Header("Game Over Objects")]
    [SerializeField] public GameObject GameOverPage;
    [SerializeField] public GameObject PlayerCar;
    [SerializeField] public GameObject bluePanel;
    [SerializeField] public GameObject replayButton;
    [SerializeField] public GameObject sumbitHighScorePanel;

    [Header("Medals")]
    [SerializeField] public GameObject forestMedal;
    [SerializeField] public GameObject streetMedal;
    [SerializeField] public GameObject seaMedal;

    [SerializeField] public PlayAd pa;
    [SerializeField] public carController cc;
    [SerializeField] public AudioManager am;
    [SerializeField] public SubmitHighscore sh;

    private float timer;
    /// <summary>
    /// Counts down in scaled time from Update, and Revive resets it to 4 to time the blink
    /// sequence; before any revive its value has no effect because revived is false.
    /// </summary>
    private float delayTimer = 3f;
    /// <summary>
    /// Counts calls to gameOverActivated; the highscore submit panel is considered only on the
    /// second call.
    /// </summary>
    private float gameOverCounter;
    /// <summary>
    /// Last value shown by the count-up, kept between game overs.
    /// </summary>
    private float countOverCounter;
    public bool revived;
    public bool topTen;
    public bool gameOver;

    public int score;

    public void Awake()
    {
        #region Frame Rate
        Application.targetFrameRate = 60;
        #endregion

        MenuSound.Instance.gameObject.GetComponent<AudioSource>().Stop();
    }

    // Start is called before the first frame update
    void Start()
    {
        #region Score values
        score = 0;
        revived = false;
        #endregion
        // The first point comes after 2 seconds, then one every 0.6 seconds; scoreUpdate itself
        // adds nothing while gameOver is set.
        InvokeRepeating("scoreUpdate", 2f, 0.6f);
    }

    // Update is called once per frame
    void Update()
    {
        #region Other Score Settings
        scoreText.text = score.ToString();

        delayTimer -= Time.deltaTime;

        Revive();
        #endregion
    }

    #region Score System
    void scoreUpdate()
    {
        if (!gameOver)
            score++;
    }

    public void gameOverActivated()
    {
        gameOver = true;

        #region Highscore Code
        // GetFloat returns 0 when no best is stored yet, so the first positive score gets saved.
        if (PlayerPrefs.GetFloat("Highscore") < score)
            PlayerPrefs.SetFloat("Highscore", score);

        highscoreText.text = "Best: " + PlayerPrefs.GetFloat("Highscore");
        #endregion

        foreach (Button b in buttons)
            b.gameObject.SetActive(true);
        GameOverPage.gameObject.SetActive(true);

        #region Medal Score
        // Medal bands are: below 100 none, 100 to 299 forest, 300 to 599 street, 600 and up sea; a
        // score of 350, for example, shows only the street medal.
        if (score < 100)
        {
            forestMedal.gameObject.SetActive(false);
            streetMedal.gameObject.SetActive(false);
            seaMedal.gameObject.SetActive(false);
        }

        if (score >= 100 && score < 300)
        {
            forestMedal.gameObject.SetActive(true);
            streetMedal.gameObject.SetActive(false);
            seaMedal.gameObject.SetActive(false);
        }

        if (score >= 300 && score < 600)
        {
            forestMedal.gameObject.SetActive(false);
            streetMedal.gameObject.SetActive(true);
            seaMedal.gameObject.SetActive(false);
        }

        if (score >= 600)
        {
            forestMedal.gameObject.SetActive(false);
            streetMedal.gameObject.SetActive(false);
            seaMedal.gameObject.SetActive(true);
        }

        #endregion

        gameOverCounter++;
        #region HighScore Activation
        // Only on the second game over, and only when the score beats onlineHighscore.lastNumber,
        // the normal page is swapped for the submit panel with the score shown on the trophy.
        if (gameOverCounter == 2 && onlineHighscore.lastNumber < score)
        {
            sumbitHighScorePanel.gameObject.SetActive(true);
            topTen = true;

            foreach (Button b in buttons)
                b.gameObject.SetActive(false);

            currentScoreOnGameOver.gameObject.SetActive(false);
            highscoreText.gameObject.SetActive(false);

            bluePanel.gameObject.SetActive(true);
            replayButton.gameObject.SetActive(false);

            forestMedal.gameObject.SetActive(false);
            streetMedal.gameObject.SetActive(false);
            seaMedal.gameObject.SetActive(false);

            trophyScore.text = score.ToString();
        }
        #endregion
        scoreText.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(false);

        // The coroutine advances with yield return null, which keeps running while timeScale is 0,
        // so the count-up still plays on the frozen screen.
        StartCoroutine(CountOverScore());

        // During play timeScale is 1 here, so Pause freezes time and stops the car sound.
        Pause();
    }
    #endregion

    #region Score Counter
    /// <summary>
    /// Shows 0 up to score, one step per frame, so a score of 5 takes six frames; it does nothing
    /// when score is not above the value left from the previous count.
    /// </summary>
    IEnumerator CountOverScore()
    {
        if (score > countOverCounter)
        {
            for (int i = 0; i <= score; i++)
            {
                countOverCounter = i;
                currentScoreOnGameOver.text = "Score: " + countOverCounter;
                yield return null;
            }
        }
    }
    #endregion

    #region Buttons
    public void Play()
    {
        // timeScale is global and survives scene loads, so it is reset before leaving the frozen
        // game-over state.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Level1");
    }

    public void Pause()
    {
        // Toggles only between exactly 1 and 0; any other timeScale value is left as it is.
        if(Time.timeScale == 1)
        {
            am.carSound.Stop();
            Time.timeScale = 0f;
        }
            
        else if (Time.timeScale == 0)
        {
            am.carSound.Play();
            Time.timeScale = 1f;
        }
    }

    public void Menu()
    {
        MenuSound.Instance.gameObject.GetComponent<AudioSource>().Play();
        Time.timeScale = 1f;
        SceneManager.LoadScene("Menu");
    }

    public void Exit()
    {
        Application.Quit();
    }
    #endregion

    #region Revive
    public void Revive()
    {
        // adFinished is cleared at the end of this block, so the reset runs once per finished ad.
        if (pa.adFinished)
        {
            Time.timeScale = 1f;
            am.carSound.Play();
            scoreText.gameObject.SetActive(true);
            GameOverPage.gameObject.SetActive(false);
            // The collider stays off and the selected character's renderer hidden until delayTimer
            // reaches the blink times below.
            cc.PlayerCollider.enabled = false;
            carSelectOne.characterList[carSelectOne.index].gameObject.GetComponent<Renderer>().enabled = false;

            delayTimer = 4f;

            cc.PlayerRb.freezeRotation = true;
            cc.car.transform.rotation = Quaternion.identity;
            cc.car.transform.position = new Vector3(0f, -1.4f, 0f);

            gameOver = false;
            revived = true;
            pa.adFinished = false;
        }

        // Every check runs in order each frame and the last match wins: as delayTimer falls from
        // 4, the renderer is hidden above 3.8, shown down to 3.0, hidden to 2.8, shown to 2.0,
        // hidden to 1.8, then shown from there on.
        if (delayTimer <= 3.8f && revived)
            carSelectOne.characterList[carSelectOne.index].gameObject.GetComponent<Renderer>().enabled = true;

        if (delayTimer <= 3f && revived)
            carSelectOne.characterList[carSelectOne.index].gameObject.GetComponent<Renderer>().enabled = false;

        if (delayTimer <= 2.8f && revived)
            carSelectOne.characterList[carSelectOne.index].gameObject.GetComponent<Renderer>().enabled = true;

        if (delayTimer <= 2f && revived)
            carSelectOne.characterList[carSelectOne.index].gameObject.GetComponent<Renderer>().enabled = false;

        if (delayTimer <= 1.8f && revived)
            carSelectOne.characterList[carSelectOne.index].gameObject.GetComponent<Renderer>().enabled = true;

        // The collider returns only after the full 4 seconds of scaled time have run down.
        if (delayTimer <= 0f && revived)
            cc.PlayerCollider.enabled = true;
    }
    #endregion
}
