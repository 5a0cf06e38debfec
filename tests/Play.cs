using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, in a save folder of the test's own, and plays it through
/// the example's typed commands. Any exception a script throws fails the test.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "shooter-tests", Guid.NewGuid().ToString("N"));
    protected readonly List<string> log = new List<string>();

    protected Play()
    {
        Launch();
    }

    /// <summary>
    /// A new start of the game: an empty engine and the scripts' static fields as a fresh load of
    /// the scripts leaves them.
    /// </summary>
    protected void Launch()
    {
        Engine.Reset();
        foreach (Type type in typeof(GameHandler).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            type.TypeInitializer?.Invoke(null, null);
        }
        Engine.Output = log.Add;
        Program.Start(folder);
    }

    /// <summary>
    /// A start with this save file already in the folder.
    /// </summary>
    protected void LaunchWithSave(int credit, int level = 1)
    {
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "player"), $"{{\"weaponLVL\":{level},\"hpRegen\":{level},\"bootSpeed\":{level},\"currentStoreCredit\":{credit},\"hpMax\":1,\"characterLVL\":1,\"firstTimeSetup\":true}}");
        Launch();
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
        Assert.DoesNotContain(log, line => line.Contains("Exception"));
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Execute(line);
        }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static int Count(string name)
    {
        return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);
    }

    protected static GameHandler Handler
    {
        get { return Find("_GM").GetComponent<GameHandler>(); }
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static float Health
    {
        get { return Find("HealthBar").transform.localScale.x; }
    }

    protected static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }

    protected static GameObject Newest(string name)
    {
        return Engine.Objects.Last(o => o.name == name);
    }

    /// <summary>
    /// LVL1 with its wave spawner switched off, so only what the test spawns is there.
    /// </summary>
    protected static void QuietLevel()
    {
        Do("click Menu PlayLVL1", "wait 0.04");
        Find("Spawner").SetActive(false);
    }

    protected static void Shoot(GameObject target)
    {
        Do(FormattableString.Invariant($"spawn Bullet {target.transform.position.x} {target.transform.position.y}"));
    }

    /// <summary>
    /// Fires a bullet at every enemy in the level each tenth of a second until the stage reaches
    /// this one.
    /// </summary>
    protected static void ClearRounds(int stage)
    {
        for (int i = 0; i < 3000 && spawnGrouping.diffLvlUp < stage; i++)
        {
            foreach (GameObject enemy in Engine.Objects.Where(o => o.CompareTag("Enemy") && o.activeInHierarchy).ToArray())
            {
                Shoot(enemy);
            }
            Do("wait 0.1");
        }
    }

    /// <summary>
    /// Spawns a greenArmorEn far from the player with a bullet on it, and waits out its death.
    /// </summary>
    protected static void Kill()
    {
        Do("spawn greenArmorEn 30 30", "spawn Bullet 30 30", "wait 0.6");
    }
}
