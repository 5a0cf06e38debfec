using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the final score on the Text on this object.
/// </summary>
public class FinalScore : MonoBehaviour
{
    private Text txt;
    // Start is called before the first frame update
    void Start()
    {
        txt = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rewritten every frame so the value stays current.
        txt.text = "SCORE:" + moneyPoints.actualScore;
    }


}
