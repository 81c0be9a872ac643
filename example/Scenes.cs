// The scenes, built in code as their Unity scene files would hold them (the scene files are not written).
// Art (sprites, meshes) is a blank placeholder object.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string name)
    {
        Console.WriteLine($"== {name} ==");
        switch (name)
        {
            case "Splash":
                new GameObject("Splash").AddComponent<SplashScript>();
                break;
            case "Menu":
                Menu("START");
                break;
            case "Over":
                Menu("RETRY");
                break;
        }
    }

    private static void Menu(string first)
    {
        GameObject marker = new GameObject("Marker");
        marker.AddComponent<RectTransform>();
        CursorScript cursor = marker.AddComponent<CursorScript>();
        cursor.start = (RectTransform)Label(first, 50, true).transform;
        cursor.quit = (RectTransform)Label("QUIT", -50, true).transform;
    }

    private static Text Label(string text, float y, bool active)
    {
        GameObject o = new GameObject(text);
        o.AddComponent<RectTransform>().localPosition = new Vector3(0, y, 0);
        o.SetActive(active);
        Text label = o.AddComponent<Text>();
        label.text = text;
        return label;
    }
}
