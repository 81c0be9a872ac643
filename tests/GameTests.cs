// The jobs of design.md, run through the scenes that the example builds, frame by frame as the host does.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private static void Load(string scene)
    {
        Host.quit = false;
        SceneManager.LoadScene(scene);
        Host.Run(1 / 60f);
    }

    private static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void SplashLoadsMenuAfterFourSeconds()
    {
        Load("Splash");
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
}
