// The example does Unity's part for the scripts in src/: it builds the scenes (Scenes.cs), loads
// "MainMenu" and runs the stand-in engine's frames from the player's typed commands, one a line:
//   click <object> <method> [number]   what a UI button or slider does
//   stick <move|look> <x> <y>          sets an on-screen joystick
//   key <KeyCode>                      the key is down in the next frame
//   spawn <prefab> <x> <y> [angle]     places one of the scene's prefabs in the running level
//   wait <seconds>                     runs frames of 0.02 s
//   show                               prints the scene and its active objects
//   quit
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "save"));
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line);
        }
    }

    /// <summary>
    /// Sets the save folder and loads the main menu, as the game's start does.
    /// </summary>
    public static void Start(string saveFolder)
    {
        Application.persistentDataPath = saveFolder;
        Directory.CreateDirectory(saveFolder);
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "click":
                    Click(words[1], words[2], words.Skip(3).Select(word => (object)Number(word)).ToArray());
                    break;
                case "stick":
                    Stick(words[1], Number(words[2]), Number(words[3]));
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "spawn":
                    Spawn(words[1], Number(words[2]), Number(words[3]), words.Length > 4 ? Number(words[4]) : 0f);
                    break;
                case "wait":
                    Engine.Run(Number(words[1]));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Calls the public method on the named object's components, even when the object is inactive.
    /// </summary>
    static void Click(string name, string method, object[] values)
    {
        GameObject target = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (target == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        foreach (Component part in target.GetComponents<Component>())
        {
            MethodInfo found = part.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (found != null && found.GetParameters().Length == values.Length)
            {
                try
                {
                    found.Invoke(part, values);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine(part.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                return;
            }
        }
        Console.WriteLine("no method " + method + " on " + name);
    }

    static void Stick(string which, float x, float y)
    {
        GameObject stick = GameObject.Find(which == "move" ? "MoveStick" : which == "look" ? "LookStick" : "");
        if (stick == null)
        {
            Console.WriteLine("no " + which + " stick here");
            return;
        }
        stick.GetComponent<Joystick>().Horizontal = x;
        stick.GetComponent<Joystick>().Vertical = y;
    }

    static void Spawn(string name, float x, float y, float angle)
    {
        if (!Scenes.prefabs.TryGetValue(name, out GameObject prefab))
        {
            Console.WriteLine("no prefab " + name + " here");
            return;
        }
        Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.Euler(0f, 0f, angle));
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string line = o.name + (o.CompareTag("Untagged") ? "" : " [" + o.tag + "]") + " " + (Vector2)o.transform.position;
            foreach (Text text in o.GetComponents<Text>())
            {
                line += " text \"" + text.text + "\"";
            }
            foreach (SpriteRenderer renderer in o.GetComponents<SpriteRenderer>().Where(r => r.sprite != null))
            {
                line += " sprite " + renderer.sprite.name;
            }
            foreach (Animator animator in o.GetComponents<Animator>().Where(a => a.setTriggers.Any()))
            {
                line += " triggers " + string.Join(",", animator.setTriggers);
            }
            foreach (healthBar bar in o.GetComponents<healthBar>())
            {
                line += " scale " + bar.transform.localScale;
            }
            foreach (AudioSource sound in o.GetComponents<AudioSource>())
            {
                line += " " + sound.clip.name + (sound.isPlaying ? " playing" : " stopped");
            }
            foreach (settingsMenu settings in o.GetComponents<settingsMenu>())
            {
                settings.audioMixer.GetFloat("Volume", out float volume);
                line += " volume " + volume.ToString(CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
