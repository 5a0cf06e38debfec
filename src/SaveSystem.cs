/*
 * Saves a PlayerData snapshot as JSON to a file named "player" in the persistent data path, and
 * loads it back from there.
 */
using System.IO;
using UnityEngine;

public static class SaveSystem
{
    public static void SavePlayer(GameHandler player)
    {
        string path = Application.persistentDataPath + "/player";

        PlayerData data = new PlayerData(player);

        // WriteAllText replaces any earlier save in full.
        File.WriteAllText(path, JsonUtility.ToJson(data));

    }

    public static PlayerData LoadPlayer()
    {
        string path = Application.persistentDataPath + "/player";
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);

            PlayerData data = JsonUtility.FromJson<PlayerData>(json);

            return data;
        }
        else
        {
            Debug.Log("Save file not found in" + path);
            // Callers must handle null when no save exists yet.
            return null;
        }
        
    }
}
