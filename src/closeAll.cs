using UnityEngine;

public class closeAll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object 1.2 seconds after it appears.
        Invoke("close", 1.2f);
    }

    void close()
    {
        Destroy(gameObject);
    }

}
