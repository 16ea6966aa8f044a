/*
 * Downloads the board when the object starts and writes it, numbered, into highscoreList when one
 * is set. AddNewHighscore goes through the last object to awaken and uploads the entry. It
 * downloads the board again only when the upload succeeded.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Downloads the online top ten and uploads new entries. The board answers one "name|score" a
/// line, best first.
/// </summary>
public class onlineHighscore : MonoBehaviour
{
    // The tenth score of the board, or 0 while it holds fewer than ten.
    public static int lastNumber;
    /// <summary>
    /// Awake sets this. Before any Awake has run it is null, and AddNewHighscore then throws
    /// NullReferenceException.
    /// </summary>
    static onlineHighscore instance;
    public string webURL;
    public Text highscoreList;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartCoroutine(DownloadHighscores());
    }

    public static void AddNewHighscore(string username, int score)
    {
        instance.StartCoroutine(instance.UploadNewHighscore(username, score));
    }

    IEnumerator UploadNewHighscore(string username, int score)
    {
        // The name is escaped, so spaces or slashes in it stay inside one path segment.
        UnityWebRequest www = UnityWebRequest.Get(webURL + "add/" + UnityWebRequest.EscapeURL(username) + "/" + score);
        yield return www.SendWebRequest();

        if (string.IsNullOrEmpty(www.error))
            StartCoroutine(DownloadHighscores());
        else
            print("Error uploading: " + www.error);
    }

    IEnumerator DownloadHighscores()
    {
        UnityWebRequest www = UnityWebRequest.Get(webURL + "list");
        yield return www.SendWebRequest();

        if (string.IsNullOrEmpty(www.error))
            FormatHighscores(www.downloadHandler.text);
        else
            print("Error downloading: " + www.error);
    }

    void FormatHighscores(string textStream)
    {
        string[] entries = textStream.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        string list = string.Empty;
        lastNumber = 0;

        // Entries past the tenth are ignored. Blank lines, such as the one after the last newline,
        // are dropped before counting.
        for (int i = 0; i < entries.Length && i < 10; i++)
        {
            string[] entryInfo = entries[i].Split('|');
            list += (i + 1) + ". " + entryInfo[0] + " - " + entryInfo[1] + "\n";
            if (i == 9)
                lastNumber = int.Parse(entryInfo[1]);
        }

        if (highscoreList != null)
            highscoreList.text = list;
    }
}
