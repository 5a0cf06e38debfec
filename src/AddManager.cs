/*
 * Each frame, pressing E shows a Unity Ads advertisement, but only when Advertisement.IsReady
 * reports one.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class AddManager : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
        }
    }
}
