// The game played through the scenes that the example builds, frame by frame as the host does.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test drives the same static engine state (objects, time, input and Host.quit), so parallel
/// runs are turned off for the assembly.
/// </summary>
public class GameTests
{
    private static void Load(string scene)
    {
        // A quit left over from an earlier test would stop Run before it steps a single frame.
        Host.quit = false;
        SceneManager.LoadScene(scene);
        // One frame carries out the pending load: the old objects are removed, the scene is built
        // and its scripts get Start.
        Host.Run(1 / 60f);
    }

    private static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void SplashLoadsMenuAfterFourSeconds()
    {
        Load("Splash");
        // 3.9 s is 234 frames, just short of four seconds; the 12 frames of 0.2 s that follow
        // cross that mark.
        Host.Run(3.9f);
        Assert.Equal("Splash", Scene);
        Assert.False(Cursor.visible);
        Host.Run(0.2f);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MarkerTogglesAndReturnLoadsIntroOrRetriesMain()
    {
        Load("Menu");
        // Over 6 frames the arrow is a fresh press in the first frame only, so the marker moves
        // once. W in the next run is fresh again and moves it back.
        Host.Run(0.1f, KeyCode.DownArrow);
        Assert.EndsWith("marker at QUIT", Host.Screen());
        Host.Run(0.1f, KeyCode.W);
        Assert.EndsWith("marker at START", Host.Screen());
        Host.Run(0.1f, KeyCode.Return);
        Assert.Equal("Intro", Scene);

        Load("Over");
        Host.Run(0.1f, KeyCode.Return);
        Assert.Equal("Main", Scene);
    }

    [Fact]
    public void ReturnOnQuitQuits()
    {
        Load("Menu");
        Host.Run(0.1f, KeyCode.S);
        // With the marker on QUIT, Return sets quit through Application.quitting, and no other
        // scene is requested.
        Host.Run(0.1f, KeyCode.Return);
        Assert.True(Host.quit);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void IntroPlaysTheCutSceneThenLoadsMain()
    {
        Load("Intro");
        Assert.StartsWith("Long ago", Host.Find<Text>().Single().text);
        IntroScript intro = Host.Find<IntroScript>().Single();
        Host.Run(7.1f);
        Assert.True(intro.mosesAnim.GetBool("isWalking"));
        Vector3 start = intro.transform.position;
        Host.Run(6.4f);
        Assert.False(intro.mosesAnim.GetBool("isWalking"));
        Assert.NotEqual(start, intro.transform.position);
        Host.Run(16.5f);
        Assert.Equal("MOSES and the HIGH PRIESTS then started making the ULTIMATE WEAPON: the ARK!", intro.text.text);
        Assert.True(intro.ui1.activeSelf);
        Host.Run(5.1f);
        Assert.Equal("Main", Scene);
    }

    /// <summary>
    /// Loads Main and runs 8 s, past the camera opening, which the test below shows ends by 6 s;
    /// after that the ark can move.
    /// </summary>
    private static PowerScript Tutorial()
    {
        Load("Main");
        Host.Run(8);
        return Host.Find<PowerScript>().Single();
    }

    private static void PressE(PowerScript power, int mp)
    {
        power.mp = mp;
        // A gap of 6 frames with nothing held makes E a fresh press, which GetKeyDown requires,
        // even when the previous call held E.
        Host.Run(0.1f);
        Host.Run(0.1f, KeyCode.E);
    }

    [Fact]
    public void CameraOpeningLetsTheArkMoveAndShowsTheObjective()
    {
        Load("Main");
        ArkBehavior ark = Host.Find<ArkBehavior>().Single();
        ObjectiveScript objective = Host.Find<ObjectiveScript>().Single();
        Host.Run(5, KeyCode.W);
        Assert.False(ark.canMove);
        // W is held through the opening, yet z is still exactly 0.
        Assert.Equal(0, ark.transform.position.z);
        Host.Run(1);
        Assert.True(ark.canMove);
        Assert.True(objective.objectBox.activeSelf);
        Assert.Equal("OBJECTIVE: Go and meet Moses.", objective.objective.text);
        Host.Run(2.5f);
        Assert.False(objective.objectBox.activeSelf);
    }

    [Fact]
    public void ArkDrivesTurnsAndStopsAtABarrier()
    {
        Transform ark = Tutorial().transform;
        Host.Run(1, KeyCode.W);
        // Speed 5 over 60 frames gives 5 units along +z.
        Assert.Equal(5, ark.position.z, 1);
        Host.Run(2, KeyCode.UpArrow);
        // Two more seconds would reach 15, but 12 is where the ark's radius 1 plus the water
        // barrier's radius 2 meet that barrier at z 15.
        Assert.Equal(12, ark.position.z, 0);
        Host.Run(1, KeyCode.S);
        Host.Run(0.5f, KeyCode.W);
        // Reversing 1 s takes 12 to 7, and 0.5 s forward gives 9.5.
        Assert.Equal(9.5, ark.position.z, 0);
        Host.Run(1, KeyCode.D);
        Host.Run(1, KeyCode.W);
        // One second at 90 degrees a second turns the ark to face +x, so one second of W then
        // moves it 5 along x.
        Assert.Equal(5, ark.position.x, 1);

        ark.position = new Vector3(0, 0, 47);
        ark.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        Host.Run(1, KeyCode.W);
        // From z 47, facing +z, the ark comes against the first soldier's solid mesh near z 50 and
        // stays short of 49. Reversing and driving on again brings it back past 48.
        Assert.True(ark.position.z < 49);
        Host.Run(0.2f, KeyCode.S);
        Host.Run(0.2f, KeyCode.W);
        Assert.True(ark.position.z > 48);
    }

    [Fact]
    public void MeetingMosesLoadsThanks()
    {
        ArkBehavior ark = Tutorial().GetComponent<ArkBehavior>();
        ark.transform.position = new Vector3(0, 0, 56);
        // From z 56, half a second of W passes z 57, where the ark's sphere meets the goal trigger
        // at z 60.
        Host.Run(0.5f, KeyCode.W);
        Assert.False(ark.canMove);
        Assert.True(ark.box.activeSelf);
        Assert.StartsWith("Good job.", ark.text.text);
        // Moses stands at z 64, north of the ark, so turning to face it points his forward towards
        // −z.
        Assert.True(ark.moses.transform.forward.z < -0.9f);
        Host.Run(3.1f);
        Assert.Equal("Thanks", Scene);
    }

    [Fact]
    public void NumberKeysChooseThePowerAndMpIsRegained()
    {
        PowerScript power = Tutorial();
        Host.Run(0.1f, KeyCode.Alpha2);
        Assert.Equal(PowerScript.Powers.FORCE_PUSH, power.activePower);
        Assert.Same(power.wallIcon, power.powerIcon.sprite);
        Host.Run(0.1f, KeyCode.Alpha3);
        Assert.Equal(PowerScript.Powers.FORCE_FIRE, power.activePower);
        Assert.Same(power.fireIcon, power.powerIcon.sprite);
        Host.Run(0.1f, KeyCode.Alpha1);
        Assert.Equal(PowerScript.Powers.CROSS_WATER, power.activePower);
        Assert.Same(power.waterIcon, power.powerIcon.sprite);

        power.mp = 50;
        power.hp = 40;
        Host.Run(1.1f);
        Assert.Equal(52, power.mp);
        // The bars' x scales are expected to track mp/100 and hp/100: 52 gives 0.52 and 40 gives
        // 0.4.
        Assert.Equal(0.52f, power.mpBar.rectTransform.localScale.x, 3);
        Assert.Equal(0.4f, power.hpBar.rectTransform.localScale.x, 3);
        power.mp = 99;
        Host.Run(1.1f);
        // Starting from 99, mp is expected to stop at 100.
        Assert.Equal(100, power.mp);
    }

    [Fact]
    public void CrossingWaterCostsThirtyMpAndTheWaterGoes()
    {
        PowerScript power = Tutorial();
        Host.Run(0.1f, KeyCode.E);
        // Pressing E away from the water costs nothing.
        Assert.Equal(100, power.mp);
        Host.Run(3, KeyCode.W);
        WaterTriggerScript water = Host.Find<WaterTriggerScript>().Single();
        Assert.True(water.dialogBox.activeSelf);
        // 29 mp is one short of the 30-mp cost, so nothing is spent.
        PressE(power, 29);
        Assert.Equal(29, power.mp);
        PressE(power, 100);
        Assert.Equal(70, power.mp);
        Host.Run(3);
        // A destroyed object compares equal to null through its destroyed flag, yet the reference
        // still works, so its fields can still be read.
        Assert.True(water == null && water.water == null && water.waterCollider == null);
        Assert.False(water.dialogBox.activeSelf);
        Host.Run(1, KeyCode.W);
        // Past z 16 means the ark has gone beyond the barrier at z 15.
        Assert.True(power.transform.position.z > 16);
    }

    [Fact]
    public void PushingTheWallEmptiesMpAndMovesTheWall()
    {
        PowerScript power = Tutorial();
        power.transform.position = new Vector3(0, 0, 22);
        // At z 22 the ark is already 3 from the rock trigger at z 25, within the 3 + 1 needed for
        // contact. Alpha2 selects FORCE_PUSH.
        Host.Run(2, KeyCode.W, KeyCode.Alpha2);
        RockTriggerScript rock = Host.Find<RockTriggerScript>().First(r => r.CompareTag("RockTrigger"));
        Assert.True(rock.dialogBox.activeSelf);
        PressE(power, 99);
        Assert.True(rock != null);
        PressE(power, 100);
        Assert.Equal(0, power.mp);
        Assert.True(rock == null);
        Assert.False(rock.dialogBox.activeSelf);
        Host.Run(1, KeyCode.W);
        // The lifted wall shows its Rigidbody velocities being applied by the engine.
        Assert.True(rock.wall.All(body => body.transform.position.y > 1));
        Assert.True(power.transform.position.z > 30);
    }

    [Fact]
    public void SoldiersCloseInAndHitUntilOverLoads()
    {
        PowerScript power = Tutorial();
        // At z 41 the ark is inside the enemy trigger at z 40 and 9 from the first soldier at z
        // 50, within its range of 10.
        power.transform.position = new Vector3(0, 0, 41);
        SoldierScript soldier = Host.Find<SoldierScript>().First();
        Host.Run(4);
        Assert.Equal(3.4f, Vector3.Distance(soldier.transform.position, power.transform.position), 1);
        // One hit of the soldier's damage 10 is expected by now.
        Assert.Equal(90, power.hp);
        Host.Run(20);
        Assert.Equal("Over", Scene);
    }

    [Fact]
    public void FireCostsTwentyMpAndKillsTheSoldierInFront()
    {
        PowerScript power = Tutorial();
        power.transform.position = new Vector3(0, 0, 38);
        SoldierScript soldier = Host.Find<SoldierScript>().First();
        Host.Run(0.1f, KeyCode.Alpha3);
        // 19 mp is one short of the 20-mp cost, so no fireball appears.
        PressE(power, 19);
        Assert.Equal(19, power.mp);
        PressE(power, 100);
        Assert.Equal(80, power.mp);
        Assert.Single(Host.Find<FireballScript>());
        // The fireball starts 2 units ahead of the ark at z 40 and moves at speed 20, so it covers
        // the distance to the first soldier within this second.
        Host.Run(1);
        Assert.True(soldier.soldierMesh == null && soldier == null);
        Assert.Single(Host.Find<SoldierScript>());
        Assert.Empty(Host.Find<FireballScript>());
    }
}
