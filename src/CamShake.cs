using UnityEngine;

public class CamShake : MonoBehaviour
{
    private Animator camAnim;
    // Start is called before the first frame update
    void Start()
    {
        // Needs the Animator on the same object, and Shaker must not be called before Start.
        camAnim = GetComponent<Animator>();
    }

    public void Shaker()
    {
        camAnim.SetTrigger("Shake");
    }
}
