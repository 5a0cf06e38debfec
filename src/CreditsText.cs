using UnityEngine;
using UnityEngine.UI;
public class CreditsText : MonoBehaviour
{
    Text txt;
    public GameObject gm;
    // Start is called before the first frame update
    void Start()
    {
        txt = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so a credit of 250 shows "CASH:250" as soon as it changes.
        txt.text = "CASH:" + gm.GetComponent<GameHandler>().currentStoreCredit;
    }
}
