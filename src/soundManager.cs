using UnityEngine;

/// <summary>
/// Holds the scene's sounds.
/// </summary>
public class soundManager : MonoBehaviour
{
    public AudioSource[] sounds;

    /// <summary>
    /// Stops the sound whose clip has this name.
    /// </summary>
    public void Stop(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.clip.name == name)
            {
                sound.Stop();
            }
        }
    }
}
