/*
 * Removes its own GameObject half a second after Start through a delayed Invoke.
 */
using UnityEngine;

public class bullet1Destroy : MonoBehaviour
{

    void Start()
    {
        Invoke("DestroyGameObject", 0.5f);
    }


    void Update()
    {

    }
    void DestroyGameObject()
    {
        Destroy(gameObject);
    }

}
