/*
 * Drives the game through Program's typed-line entry point and checks time scale, shown panels and
 * playing sounds after each step. Because the scene, time and quit flag are static, the
 * constructor reloads the scene before every test; a fresh scene starts with time scale 0, the
 * main menu shown and only the ambient loop playing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// -> One class, as the engine's state is static
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so this resets the clock and rebuilds the scene each
    /// time; the quit flag set by the Quit step is not reset here.
    /// </summary>
    public GameTests()
    {
        Time.time = 0;
        Program.Load();
    }

    /// <summary>
    /// Time scale, shown panels and playing sounds as one tuple to compare against.
    /// </summary>
    static (float, string, string) Seen() => (Time.timeScale, Program.Shown(), Program.Playing());
    static GameObject Find(string name) => GameObject.scene.Single(gameObject => gameObject.name == name);

    [Fact]
    public void MenuButtonsSwapPanelsAndPlaySounds()
    {
        Assert.Equal((0f, "MainMenuGO", "ambient"), Seen());
        Assert.All(Object.FindFirstObjectByType<AudioManager>().sounds, sound => Assert.Equal((sound.clip, sound.volume, sound.pitch, sound.loop),
            (sound.source.clip, sound.source.volume, sound.source.pitch, sound.source.loop)));
        Program.Enter("Credits");
        Assert.Equal((0f, "CreditiMenu", "ambient, Credits"), Seen());
        Program.Enter("Back");
        Assert.Equal("MainMenuGO", Program.Shown());
        Program.Enter("Play");
        Assert.Equal((1f, "HUD", "Start, soundtrack, Credits"), Seen());
        Find("EndGame").SetActive(true);
        Program.Enter("MainMenu");
        // MainMenu hides EndGame and shows the main menu but leaves the HUD active.
        Assert.Equal("MainMenuGO, HUD", Program.Shown());
        Program.Enter("Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RestartMakesTheSceneAnewWithTimeFrozen()
    {
        Program.Enter("Play");
        var before = GameObject.scene.ToArray();
        Program.Enter("Restart");
        // Restart replaces every object, so no object from before remains in the scene.
        Assert.Empty(GameObject.scene.Intersect(before));
        Assert.Equal((0f, "MainMenuGO", "ambient"), Seen());
    }

    [Fact]
    public void SecondPhaseFiresWavesFromTopRightTopLeft()
    {
        Program.Enter("Play");
        // 88 frames of 0.5 s cover 44 s of game time after Play; only frames that fired bullets
        // are kept.
        var waves = Enumerable.Range(0, 88).Select(frame => (bullets: Program.Enter("wait 0.5"), Time.time)).Where(wave => wave.bullets.Length > 0).ToArray();
        // -> The first frame past 2 + 10, then every 20 / 5; after the left wave, 10 more
        Assert.Equal(new[] { 12.5f, 17f, 21.5f, 26f, 40.5f }, waves.Select(wave => wave.time));
        var rows = new[] { ("topSpawners", "(0, 0, -1)"), ("rightSpawners", "(-1, 0, 0)"), ("topSpawners", "(0, 0, -1)"), ("leftSpawners", "(1, 0, 0)"), ("topSpawners", "(0, 0, -1)") };
        foreach (var ((row, direction), (bullets, _)) in rows.Zip(waves))
        {
            // Each wave has three bullets, one at each spawner of its row in child order, all
            // heading the row's direction.
            Assert.Equal(Enumerable.Range(0, 3).Select(child => $"{Find(row).transform.GetChild(child).position} {direction}"), bullets.Select(bullet => $"{bullet.gameObject.transform.position} {bullet.direction}"));
            // Exactly one bullet per wave is the parriable one, and it records the boss position.
            Assert.Equal(Find("boss").transform.position, Assert.Single(bullets, bullet => bullet.gameObject.name == "bulletPrefab(Clone)").bulletOrigin);
        }
        Assert.Contains("SgherroShot", Program.Playing());
    }
}
