/*
 * Shows the progress bar and hides the submit button, then sends the typed name and the current
 * UI.score to onlineHighscore.AddNewHighscore.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubmitHighscore : MonoBehaviour
{
	public InputField yourName;
	public UImanager UI;
    public GameObject progressbar;
    public GameObject sumbitButton;

	public void GetYourName()
	{
        progressbar.gameObject.SetActive(true);
        sumbitButton.gameObject.SetActive(false);
		onlineHighscore.AddNewHighscore(yourName.text, UI.score);
	}
}
