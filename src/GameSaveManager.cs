/*
 * Writes the linked CharacterStats object to a JSON text file under the app's persistent data
 * folder and reads it back into that same object. SaveGame builds the gamesave/character_data
 * folder chain before writing. LoadGame overwrites the fields of the existing character object in
 * place, so any script holding a reference to it sees the loaded values. The static instance gives
 * other scripts one shared access point.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Survives scene loads as a single instance; a second copy removes only this component, and its
/// GameObject stays in its own scene.
/// </summary>
public class GameSaveManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; every later copy compares itself against it.
    /// </summary>
    public static GameSaveManager instance;
    public int currWpLvl = 1;
    public int currHpRegen = 1;
    public int currMoveSpd = 1;
    public int highestLvlComp = 1;
    public CharacterStats character;

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this);
            return;
        }

        // Only the instance that stays is kept across scenes.
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// Checks only that the top folder exists, so it returns true even when character_save.txt has
    /// not been written yet.
    /// </summary>
    public bool IsSaveFile()
    {
        if(Directory.Exists(Application.persistentDataPath + "/gamesave")) {return true;}
        return false;
    }
 
                       

    public void SaveGame()
    {
       if(! IsSaveFile())
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/gamesave");
        }

        if (!Directory.Exists(Application.persistentDataPath + "/gamesave/character_data"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/gamesave/character_data");
        }

        // JsonUtility serializes the public and [SerializeField] fields of character; character
        // must be assigned first.
        var json = JsonUtility.ToJson(character);
        File.WriteAllText(Application.persistentDataPath + "/gamesave/character_data/character_save.txt", json);
    }

    public void LoadGame()
    {
        if (!Directory.Exists(Application.persistentDataPath + "/gamesave/character_data"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/gamesave/character_data");
        }

        // With no file, character keeps its current values.
        if(File.Exists(Application.persistentDataPath + "/gamesave/character_data/character_save.txt") )
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/gamesave/character_data/character_save.txt");

            // FromJsonOverwrite fills the existing object rather than creating a new one.
            JsonUtility.FromJsonOverwrite(json, character);
        }
    }
}
