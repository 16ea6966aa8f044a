/*
 * Loads the saved volume, defaulting to 1, into the slider at Start. Volume changes go to the
 * mixer's "volume" parameter, and saveButton stores the slider value in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;
    public Slider volSlider;

    private void Start()
    {
        volSlider.value = PlayerPrefs.GetFloat("volume", 1f);
    }
    public void SetVolume(float volume)
    {
        audioMixer.SetFloat("volume", volume);
    }

    public void saveButton()
    {
        PlayerPrefs.SetFloat("volume", volSlider.value);
        Debug.Log("saved");
    }
}
