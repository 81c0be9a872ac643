// The scenes, built in code as their Unity scene files would hold them (the scene files are not written).
// Art (sprites, meshes) is a blank placeholder object.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The engine calls this through Engine.build after it has removed the previous scene's
    /// objects. A name the switch does not list, such as "Thanks", prints only the header and
    /// leaves the scene empty.
    /// </summary>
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
            // Over is the menu again, with RETRY in place of START as the first item.
            case "Over":
                Menu("RETRY");
                break;
            case "Intro":
                Intro();
                break;
            // The scene loaded as "Main" is the tutorial level.
            case "Main":
                Tutorial();
                break;
        }
    }

    private static void Menu(string first)
    {
        GameObject marker = new GameObject("Marker");
        // The RectTransform replaces the marker's Transform, so the marker starts at the origin,
        // between the two items.
        marker.AddComponent<RectTransform>();
        CursorScript cursor = marker.AddComponent<CursorScript>();
        // Both items are label transforms, START at y 50 and QUIT at y −50. Host.Screen reports
        // whichever of the two the marker is nearer to.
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

    // The tutorial level, laid out along the Ark's way forward (+z).
    private static void Tutorial()
    {
        // The ark is a solid sphere of radius 1 at the origin, named and tagged Player.
        GameObject ark = Body("Player", 0, 0, 1, false);
        ArkBehavior drive = ark.AddComponent<ArkBehavior>();
        drive.speed = 5;
        drive.rotationSpeed = 90;
        drive.ark = ark;
        drive.moses = Point("Moses", new Vector3(0, 0, 64), true);
        drive.text = Label("", -100, false);
        // The box is the label's own GameObject, so hiding the box also hides its text.
        drive.box = drive.text.gameObject;

        PowerScript power = ark.AddComponent<PowerScript>();
        power.isTutor = true;
        power.hp = 100;
        power.mp = 100;
        power.strength = 5;
        power.rockParticles = Point("RockParticles", new Vector3(0, 0, 30), true);
        power.rockParticles.AddComponent<ParticleSystem>();
        power.powerIcon = Picture("PowerIcon");
        power.waterIcon = new Sprite { name = "WaterIcon" };
        power.wallIcon = new Sprite { name = "WallIcon" };
        power.fireIcon = new Sprite { name = "FireIcon" };
        power.hpBar = Picture("HPBar");
        power.mpBar = Picture("MPBar");
        power.fireballTarget = Point("FireballTarget", new Vector3(0, 0, 0), true).transform;
        // The parent is set first so that the local position below is measured from the ark. That
        // puts the target 2 units ahead along the ark's facing, and it follows as the ark moves
        // and turns.
        power.fireballTarget.parent = ark.transform;
        power.fireballTarget.localPosition = new Vector3(0, 0, 2);
        // The fireball is a prefab: not a scene object.
        power.fireball = Body("Untagged", 0, 0, 0.5f, true);
        power.fireball.AddComponent<FireballScript>().speed = 20;
        // Removed from the object list, this object takes no part in frames, contacts or scene
        // clearing. Copies made from it by Object.Instantiate go through the GameObject
        // constructor and so are registered.
        Engine.objects.Remove(power.fireball);

        CameraBehavior view = Point("Camera", new Vector3(20, 15, -20), true).AddComponent<CameraBehavior>();
        view.speed = 3;
        view.ark = ark;
        view.arkTarget = Point("ArkTarget", new Vector3(0, 5, -8), true).transform;
        view.arkBehave = drive;
        view.objectiveScript = new GameObject("Objective").AddComponent<ObjectiveScript>();
        view.objectiveScript.objective = Label("", 200, false);
        view.objectiveScript.objectBox = view.objectiveScript.objective.gameObject;

        // The trigger sits at z 10 with radius 3, so the ark (radius 1) touches it once its centre
        // passes z 6. The solid barrier at z 15 with radius 2 is met past z 12.
        WaterTriggerScript water = Body("WaterTrigger", 0, 10, 3, true).AddComponent<WaterTriggerScript>();
        water.water = Point("Water", new Vector3(0, 0, 17), true);
        water.waterCollider = Body("Barrier", 0, 15, 2, false);
        water.waterParticles = Point("WaterParticles", new Vector3(0, 0, 17), false);
        water.waterParticles.AddComponent<ParticleSystem>();
        water.dialog = Label("", -100, false);
        water.dialogBox = water.dialog.gameObject;

        RockTriggerScript rock = Body("RockTrigger", 0, 25, 3, true).AddComponent<RockTriggerScript>();
        // Three solid barriers of radius 1 sit at x −2, 0 and 2 on z 30, and each has a Rigidbody
        // whose velocity the engine applies every frame. The ark meets the middle one past z 28.
        rock.wall = new[] { -2, 0, 2 }.Select(x => Body("Barrier", x, 30, 1, false).AddComponent<Rigidbody>()).ToArray();
        rock.dialog = Label("", -100, false);
        rock.dialogBox = rock.dialog.gameObject;

        RockTriggerScript enemies = Body("EnemyTrigger", 0, 40, 3, true).AddComponent<RockTriggerScript>();
        // The enemy trigger reuses the rock script with an empty wall, so it moves no bodies.
        enemies.wall = new Rigidbody[0];
        enemies.dialog = Label("", -100, false);
        enemies.dialogBox = enemies.dialog.gameObject;

        foreach (float z in new[] { 50, 53 })
        {
            SoldierScript soldier = Point("Soldier", new Vector3(0, 0, z), true).AddComponent<SoldierScript>();
            soldier.range = 10;
            soldier.speed = 2;
            soldier.damage = 10;
            soldier.arkBehave = power;
            // Body places the mesh at world z, e.g. 50, before it is parented. Because the parent
            // field is set directly, that stays the local offset, and without the reset below the
            // mesh would sit at world z 100.
            soldier.soldierMesh = Body("Enemy", 0, z, 0.5f, false);
            soldier.soldierMesh.transform.parent = soldier.transform;
            soldier.soldierMesh.transform.localPosition = new Vector3(0, 0, 0);
        }

        // The goal trigger, radius 2, is reached by the ark once its centre passes z 57.
        Body("ReachTarget", 0, 60, 2, true);
    }

    private static GameObject Body(string tag, float x, float z, float radius, bool isTrigger)
    {
        GameObject o = Point(tag, new Vector3(x, 0, z), true);
        // The tag and the name are the same string, and the object is always active.
        o.tag = tag;
        SphereCollider collider = o.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return o;
    }

    private static Image Picture(string name)
    {
        GameObject o = new GameObject(name);
        // The RectTransform has to come first, because Image.rectTransform casts the Transform and
        // would fail on a plain one.
        o.AddComponent<RectTransform>();
        return o.AddComponent<Image>();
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
        // The object is named by its own text, so blank dialog labels have empty names.
        GameObject o = new GameObject(text);
        o.AddComponent<RectTransform>().localPosition = new Vector3(0, y, 0);
        o.SetActive(active);
        Text label = o.AddComponent<Text>();
        label.text = text;
        return label;
    }
}
