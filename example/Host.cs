// The start: it does the Unity host's part. It reads lines `SECONDS [KEY ...]` from standard input,
// holds those keys (KeyCode names) for that long at 60 frames a second, and after each line prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Set by the Application.quitting handler; it ends both the read loop in Main and the frame
    /// loop in Run, and the tests reset it to false before loading each scene.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// The static constructor runs before Main or any test first touches Host, so the scene builder
    /// and the quit handler are in place before the first frame.
    /// </summary>
    static Host()
    {
        Engine.build = Scenes.Build;
        Application.quitting += () => quit = true;
    }

    public static void Main()
    {
        // This only records the scene name; the Splash objects are built in the first frame of the
        // first input line.
        SceneManager.LoadScene("Splash");
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                // Seconds parse with a dot whatever the machine's culture, and a key name that is
                // not a KeyCode makes Enum.Parse throw.
                Run(float.Parse(words[0], CultureInfo.InvariantCulture), words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
                Console.WriteLine(Screen());
            }
        }

        if (quit)
        {
            Console.WriteLine("Application.Quit: the game has quit.");
        }
    }

    public static void Run(float seconds, params KeyCode[] keys)
    {
        // The frame count is seconds × 60, rounded: 0.1 gives 6 frames and 3.9 gives 234. Quit is
        // checked before each frame, and each frame gets its own copy of the held keys.
        for (int frame = 0; frame < Math.Round(seconds * 60) && !quit; frame++)
        {
            Engine.Step(1 / 60f, new HashSet<KeyCode>(keys));
        }
    }

    public static string Screen()
    {
        string screen = $"{Time.time:F2}s {SceneManager.GetActiveScene().name}:";
        foreach (Text text in Find<Text>().Where(t => t.gameObject.activeSelf))
        {
            screen += $" [{text.text}]";
        }

        CursorScript cursor = Find<CursorScript>().FirstOrDefault();
        if (cursor != null)
        {
            Vector3 marker = cursor.transform.position;
            // Names whichever menu item the marker is nearer to; a tie names START.
            RectTransform item = Vector3.Distance(marker, cursor.quit.position) < Vector3.Distance(marker, cursor.start.position) ? cursor.quit : cursor.start;
            screen += " marker at " + item.GetComponent<Text>().text;
        }

        PowerScript power = Find<PowerScript>().FirstOrDefault();
        if (power != null)
        {
            screen += $" | Ark {power.transform.position} HP {power.hp} MP {power.mp} {power.activePower}, soldiers {Find<SoldierScript>().Count()}";
            screen += $", water {Tagged("WaterTrigger")}, rock {Tagged("RockTrigger")}";
        }
        return screen;
    }

    private static int Tagged(string tag)
    {
        // Counts every object in Engine.objects with the tag, active or not.
        return Engine.objects.Count(o => o.CompareTag(tag));
    }

    public static IEnumerable<T> Find<T>() where T : Component
    {
        return Engine.objects.Select(o => o.GetComponent<T>()).Where(c => c != null);
    }
}
