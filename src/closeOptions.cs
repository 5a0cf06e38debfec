/*
 * remove and add hide or show this script's own GameObject.
 */
using UnityEngine;

public class closeOptions : MonoBehaviour
{
    public void remove()
    {
        gameObject.SetActive(false);
    }
    public void add()
    {
        gameObject.SetActive(true);
    }

}
