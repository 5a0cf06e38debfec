using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points of the running level, shown on the Text on this object. Enemies add to both on a kill:
/// scoreValue is spent on in-run upgrades, actualScore is the run's score.
/// </summary>
public class moneyPoints : MonoBehaviour
{
    public static int scoreValue;
    public static int actualScore;
    private Text txt;

    void Start()
    {
        // A level starts from no points, so a restarted run does not pay the old score again.
        scoreValue = 0;
        actualScore = 0;
        txt = GetComponent<Text>();
    }

    void Update()
    {
        txt.text = "" + scoreValue;
    }
}
