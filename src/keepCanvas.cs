/*
 * The first instance to start survives scene loads; any later copy, such as one in a reloaded
 * scene, destroys itself.
 */
using UnityEngine;

// KEEPS A GAMEOBJECT ACCROSS SCENES
public class keepCanvas : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance for the whole run.
    /// </summary>
    static bool keep;

    void Start()
    {
        if (!keep)
        {
            keep = true;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
