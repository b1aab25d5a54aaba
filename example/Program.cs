// -> Plays Unity's part: builds the scene, runs its frames, takes clicks as typed lines

using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Names of the UIManagement fields that BuildScene fills with panels; Shown reports whichever
    /// of these objects are active.
    /// </summary>
    static readonly string[] panels = { "MainMenuGO", "CreditiMenu", "HUD", "EndGame" };

    public static void Main()
    {
        Load();
        // Starting with "wait 0" runs no frame but prints the state right after loading; the loop
        // ends at end of input or once a button has called Application.Quit.
        for (var line = "wait 0"; line != null && !Application.quitRequested; line = Console.ReadLine())
        {
            var bullets = Enter(line);
            Console.WriteLine($"time {Time.time}, time scale {Time.timeScale}; shown: {Shown()}; playing: {Playing()}");
            foreach (var bullet in bullets)
                Console.WriteLine($"  {bullet.gameObject.name} at {bullet.gameObject.transform.position} heading {bullet.direction}" + (bullet.gameObject.name == "bulletPrefab(Clone)" ? $", boss at {bullet.bulletOrigin}" : ""));
        }
    }

    public static void Load()
    {
        SceneManager.sceneBuilder = BuildScene;
        SceneManager.LoadScene("Main");
    }

    // -> Returns the bullets fired meanwhile
    public static Bullet[] Enter(string line)
    {
        // New objects are appended to the scene list, so skipping the old count leaves only those
        // created while this line ran.
        int before = GameObject.scene.Count;
        // Each pass is one frame of 0.5 s scaled by Time.timeScale and runs while seconds stay
        // above 0: "wait 1.2" runs at 1.2, 0.7 and 0.2, so three frames and 1.5 s at scale 1. At
        // scale 0 the clock stays put but Update is still sent.
        if (line.StartsWith("wait "))
            for (var seconds = float.Parse(line[5..], CultureInfo.InvariantCulture); seconds > 0; seconds -= 0.5f)
            {
                Time.time += 0.5f * Time.timeScale;
                // The copy lets Update spawn bullets, which join the scene list during the loop.
                foreach (var gameObject in GameObject.scene.ToArray()) gameObject.SendMessage("Update");
            }
        else if (typeof(UIManagement).GetMethod(line, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) is MethodInfo button)
            button.Invoke(UnityEngine.Object.FindFirstObjectByType<UIManagement>(), null);
        return GameObject.scene.Skip(before).Select(gameObject => gameObject.GetComponent<Bullet>()).OfType<Bullet>().ToArray();
    }

    public static string Shown() => string.Join(", ", GameObject.scene.Where(panel => panel.activeSelf && panels.Contains(panel.name)).Select(panel => panel.name));
    public static string Playing() => string.Join(", ", UnityEngine.Object.FindFirstObjectByType<AudioManager>().sounds.Where(sound => sound.source.isPlaying).Select(sound => sound.name));

    // -> What the scene file would hold
    static void BuildScene()
    {
        new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[] { "ambient", "Start", "soundtrack", "Credits", "SgherroShot" }
            .Select(name => new Sound { name = name, clip = new AudioClip { name = name }, volume = 0.5f, pitch = 1f, loop = name == "ambient" || name == "soundtrack" }).ToArray();
        var enemySpawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        (enemySpawner.firstWaveTime, enemySpawner.firstPhaseDuration) = (2, 10);
        var menu = new GameObject("UIManagement").AddComponent<UIManagement>();
        // Only the main menu starts visible.
        foreach (var panel in panels) Set(menu, panel).SetActive(panel == "MainMenuGO");
        var secondPhase = new GameObject("SecondPhase").AddComponent<SecondPhase>();
        Row(Set(secondPhase, "leftSpawners"), -10, 0);
        Row(Set(secondPhase, "rightSpawners"), 10, 0);
        Row(Set(secondPhase, "topSpawners"), 0, 10);
        Set(secondPhase, "bulletPrefab").AddComponent<Bullet>();
        Set(secondPhase, "unparriableBulletPrefab").AddComponent<Bullet>();
        // The boss sits at (0, 0, 5); fired bullets carry this as bulletOrigin.
        Set(secondPhase, "boss").transform.position = new Vector3(0, 0, 5);
    }

    // -> Fills a private serialized field, as Unity's loader does
    static GameObject Set(MonoBehaviour script, string field)
    {
        var value = new GameObject(field);
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
        return value;
    }

    // -> Three spawners around (x, 0, z), 2 apart across the way they fire
    static void Row(GameObject row, float x, float z)
    {
        // For leftSpawners (x -10, z 0) the offset goes to z, giving (-10, 0, -2), (-10, 0, 0),
        // (-10, 0, 2); for topSpawners (x 0, z 10) it goes to x, giving (-2, 0, 10) to (2, 0, 10).
        // Children are named like "leftSpawners-2" and added in this order.
        for (int i = -2; i <= 2; i += 2)
            new GameObject(row.name + i) { transform = { position = new Vector3(x + (z == 0 ? 0 : i), 0, z + (x == 0 ? 0 : i)) } }.transform.SetParent(row.transform);
    }
}
