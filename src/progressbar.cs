/*
 * Fills a loading bar and its percentage text by adding 0.5 each frame until reaching 100. At 100
 * it shows "Done!" and hides the loading text.
 */
using UnityEngine;
using UnityEngine.UI;

public class progressbar : MonoBehaviour
{
    public Transform LoadingBar;
    public Transform TextIndicator;
    public Transform TextLoading;
    public float currentAmount = 0f;

    // Update is called once per frame
    public void Update()
    {
        if (currentAmount < 100)
        {
            print("Progress");
            // The step is per frame, not per second: reaching 100 takes 200 frames, which is about
            // 3.3 s at 60 fps.
            currentAmount += 0.5f;
            TextIndicator.GetComponent<Text>().text = ((int)currentAmount).ToString() + "%";
            TextLoading.gameObject.SetActive(true);
        }

        else
        {
            TextLoading.gameObject.SetActive(false);
            TextIndicator.GetComponent<Text>().text = "Done!";
        }

        LoadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;
    }
}
