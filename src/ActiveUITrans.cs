/*
 * Switches its own GameObject on whenever something calls GameIsEnding on it.
 */
using UnityEngine;

public class ActiveUITrans : MonoBehaviour
{
    public void GameIsEnding()
    {
        gameObject.SetActive(true);
    }
}
