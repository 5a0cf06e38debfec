/*
 * Activates its object in Start; remove deactivates it.
 */
using UnityEngine;

public class Level1Launcher : MonoBehaviour
{
    public void Start()
    {
        gameObject.SetActive(true);
    }

    public void remove()
    {
        gameObject.SetActive(false);
    }
}
