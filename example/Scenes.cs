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
            case "Intro":
                Intro();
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

    private static void Intro()
    {
        GameObject moses = Point("Moses", new Vector3(0, 0, 0), true);
        moses.transform.rotation = Quaternion.Euler(new Vector3(90, 180, 0));
        IntroScript intro = moses.AddComponent<IntroScript>();
        intro.mosesAnim = moses.AddComponent<Animator>();
        intro.ufo = Point("UFO", new Vector3(-20, 30, 0), true);
        intro.ground = Point("Ground", new Vector3(0, 2, -10), true);
        intro.air = Point("Air", new Vector3(0, 25, -10), true);
        intro.camera = Point("Camera", new Vector3(0, 2, -10), true).transform;
        intro.camera2 = Point("Camera2", new Vector3(0, 1, -4), false);
        intro.bp = Point("Blueprint", new Vector3(0, 30, 0), false).transform;
        intro.bp2 = Point("Blueprint2", new Vector3(0, 0, 2), false);
        intro.bp3 = Point("Blueprint3", new Vector3(0, -3, 2), false);
        intro.text = Label("Long ago, MOSES led his people through the desert, far from the kingdoms of men.", 0, true);
        intro.ui1 = intro.text.gameObject;
        intro.ui2 = Point("BlueprintPanel", new Vector3(0, 0, 0), false);
    }

    private static GameObject Point(string name, Vector3 position, bool active)
    {
        GameObject o = new GameObject(name);
        o.transform.position = position;
        o.SetActive(active);
        return o;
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
