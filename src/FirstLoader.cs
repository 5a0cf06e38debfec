/*
 * Calls LoadPlayer on the GameHandler attached to GM, during Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirstLoader : MonoBehaviour
{
    public GameObject GM;
    void Awake()
    {
        GM.GetComponent<GameHandler>().LoadPlayer();

    }


}
