/*
 * Forwards a slider value to the mixer's "Volume" parameter.
 */
using UnityEngine;
using UnityEngine.Audio;

public class settingsMenu : MonoBehaviour
{
    public AudioMixer audioMixer;
    public GameObject gm;
    public float currVol;
    void Start()
    {
        
    }

    public void SetVolume (float Volume){
        // Needs an exposed parameter named exactly "Volume". Otherwise SetFloat returns false and
        // nothing changes.
        audioMixer.SetFloat("Volume" , Volume);
    }
}
