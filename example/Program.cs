// The start: does Unity's part for the game's scripts. It registers the scenes, loads the first,
// and runs the frame loop on typed commands, printing the screen after each, until the input
// ends or the Exit button is clicked.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Engine.Load builds the scene and runs Awake, but Start and Update run only inside
    /// Engine.Frame, so one frame passes before the first screen is printed.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        // Scene names are looked up ignoring case, and a name with no registered builder makes
        // Engine.Load throw.
        Engine.Load("ScoreBoard");
        Engine.Frame();
        Console.Write(Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Do(line);
            Console.Write(Screen());
        }
    }

    /// <summary>
    /// Compares the second word with object names exactly, among active objects only, in creation
    /// order. In Level1 two objects are named Menu: only the one whose page is shown is found, and
    /// if both are shown the GameOverPage one comes first. A command with no name gives null.
    /// </summary>
    static T Find<T>(string[] words) where T : Component
    {
        return Engine.objects.Where(o => words.Length > 1 && o.name == words[1] && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    static float Number(string text)
    {
        // Uses the invariant culture, so 0.5 reads the same on every machine; text that is not a
        // number throws FormatException.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// One typed command: wait SECONDS, steer left|right|none, click NAME, type NAME TEXT or
    /// slide NAME VALUE. All but wait are followed by one frame.
    /// </summary>
    public static void Do(string line)
    {
        // Splits into at most three words, so the last one keeps its spaces: "type Name Ann Lee"
        // sets the field to "Ann Lee". A blank line gives no words and ends at the usage line.
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait" when words.Length > 1:
                // Sixty frames make one second of game clock: "wait 0.5" runs 30 frames and "wait
                // 0.01" rounds up to 1. A zero or negative time runs no frames.
                for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
                return;
            case "steer" when words.Length > 1:
                Engine.horizontal = words[1] == "left" ? -1f : words[1] == "right" ? 1f : 0f;
                break;
            // If no active object with that name has a Button, this case is skipped and the usage
            // line is printed without running a frame.
            case "click" when Find<Button>(words) is Button button:
                button.onClick.Invoke();
                break;
            case "type" when Find<InputField>(words) is InputField field:
                field.text = words.Length > 2 ? words[2] : "";
                break;
            case "slide" when Find<Slider>(words) is Slider slider && words.Length > 2:
                slider.value = Number(words[2]);
                break;
            default:
                Console.WriteLine("? " + line + "  (wait SECONDS, steer left|right|none, click NAME, type NAME TEXT, slide NAME VALUE)");
                return;
        }
        Engine.Frame();
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "== {0}  time {1:0.00}  time scale {2}", SceneManager.GetActiveScene().name, Time.time, Time.timeScale));
        GameObject[] shown = Engine.objects.Where(o => o.activeInHierarchy).ToArray();
        screen.AppendLine("sounds: " + string.Join(", ", shown.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name)));
        foreach (GameObject o in shown)
        {
            if (o.GetComponent<Text>() is Text text) screen.AppendLine(o.name + ": " + text.text.Replace("\n", " | "));
            if (o.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp) screen.AppendLine(o.name + ": " + tmp.text);
            if (o.GetComponent<Button>() != null) screen.AppendLine("[" + o.name + "]");
            if (o.GetComponent<Slider>() is Slider slider) screen.AppendLine(o.name + " <" + slider.value.ToString(CultureInfo.InvariantCulture) + ">");
            if (o.GetComponent<InputField>() is InputField field) screen.AppendLine(o.name + " [" + field.text + "]");
            // A fill below 1 is shown as a whole percent, truncated: 0.456 prints 45%.
            if (o.GetComponent<Image>() is Image image) screen.AppendLine("(" + o.name + (image.fillAmount < 1 ? " " + (int)(image.fillAmount * 100) + "%" : "") + ")");
        }
        // These are colliders that belong to neither the car (Player) nor the border
        // (SetInactive), that is, the active clones on the road, grouped by name as in
        // "Tree(Clone) x2". The prefab originals sit under the inactive Prefabs object and never
        // show here.
        var road = shown.Where(o => o.GetComponent<BoxCollider2D>() != null && o.tag == "Untagged").GroupBy(o => o.name);
        screen.AppendLine("road: " + string.Join(", ", road.Select(g => g.Key + " x" + g.Count())));
        screen.AppendLine("backgrounds: " + string.Join(", ", shown.Where(o => o.GetComponent<Renderer>() != null && o.transform.parent == null).Select(o => o.name + string.Format(CultureInfo.InvariantCulture, " y={0:0.0}", o.transform.position.y))));
        screen.AppendLine("lights: " + string.Join(", ", shown.Where(o => o.GetComponent<Light>() != null).Select(o => o.name)));
        // Reads the static body list that carSelectOne.Awake sets, so that Awake must have run.
        // Only Level1 has a Player-tagged object.
        foreach (GameObject car in shown.Where(o => o.tag == "Player"))
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "car x={0:0.00}{1}", car.transform.position.x, carSelectOne.characterList[carSelectOne.index].GetComponent<Renderer>().enabled ? "" : " (hidden)"));
        return screen.ToString();
    }
}
