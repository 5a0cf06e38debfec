/*
 * Sets a UI Text label every frame from the static diffLvlUp of the active scene's spawner. The
 * five scenes LVL1 to LVL5 each read their own spawner class. The values 2 to 5 give "LEVEL n",
 * and 6 or more gives "ENDLESS". A value below 2 matches no branch, so the label keeps whatever it
 * already showed, such as text set in the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelText : MonoBehaviour
{
    Text txt;

    void Start()
    {
        // Start runs before the first Update, so txt is set before it is read. A Text component
        // must be on this GameObject.
        txt = GetComponent<Text>();

    }

    void Update()
    {
      if (SceneManager.GetActiveScene().name == "LVL1")
      {
        // These ifs are separate, but each value matches at most one of them. For example,
        // diffLvlUp 7 matches only the last one and shows "ENDLESS".
        if(spawnGrouping.diffLvlUp == 2)
        {
            txt.text = "LEVEL 2";
        }
        if(spawnGrouping.diffLvlUp == 3)
        {
            txt.text = "LEVEL 3";      
        }
        if(spawnGrouping.diffLvlUp == 4)
        {
            txt.text = "LEVEL 4";
        }
        if(spawnGrouping.diffLvlUp == 5)
        {
            txt.text = "LEVEL 5";
        }
        if(spawnGrouping.diffLvlUp >= 6)
        {
            txt.text = "ENDLESS";
        }
      }      
    // Same mapping as LVL1, read from SpawnGrouping2. The LVL3 to LVL5 blocks below follow the
    // same pattern.
    if (SceneManager.GetActiveScene().name == "LVL2")
      {
        if(SpawnGrouping2.diffLvlUp == 2)
        {
            txt.text = "LEVEL 2";
        }
        if(SpawnGrouping2.diffLvlUp == 3)
        {
            txt.text = "LEVEL 3";      
        }
        if(SpawnGrouping2.diffLvlUp == 4)
        {
            txt.text = "LEVEL 4";
        }
        if(SpawnGrouping2.diffLvlUp == 5)
        {
            txt.text = "LEVEL 5";
        }
        if(SpawnGrouping2.diffLvlUp >= 6)
        {
            txt.text = "ENDLESS";
        }
      }      
    if (SceneManager.GetActiveScene().name == "LVL3")
      {
        if(SpawnGrouping3.diffLvlUp == 2)
        {
            txt.text = "LEVEL 2";
        }
        if(SpawnGrouping3.diffLvlUp == 3)
        {
            txt.text = "LEVEL 3";      
        }
        if(SpawnGrouping3.diffLvlUp == 4)
        {
            txt.text = "LEVEL 4";
        }
        if(SpawnGrouping3.diffLvlUp == 5)
        {
            txt.text = "LEVEL 5";
        }
        if(SpawnGrouping3.diffLvlUp >= 6)
        {
            txt.text = "ENDLESS";
        }
      }     
      if (SceneManager.GetActiveScene().name == "LVL4")
      {
        if(SpawnGrouping4.diffLvlUp == 2)
        {
            txt.text = "LEVEL 2";
        }
        if(SpawnGrouping4.diffLvlUp == 3)
        {
            txt.text = "LEVEL 3";      
        }
        if(SpawnGrouping4.diffLvlUp == 4)
        {
            txt.text = "LEVEL 4";
        }
        if(SpawnGrouping4.diffLvlUp == 5)
        {
            txt.text = "LEVEL 5";
        }
        if(SpawnGrouping4.diffLvlUp >= 6)
        {
            txt.text = "ENDLESS";
        }
      }     

      if (SceneManager.GetActiveScene().name == "LVL5")
      {
        if(SpawnGrouping5.diffLvlUp == 2)
        {
            txt.text = "LEVEL 2";
        }
        if(SpawnGrouping5.diffLvlUp == 3)
        {
            txt.text = "LEVEL 3";      
        }
        if(SpawnGrouping5.diffLvlUp == 4)
        {
            txt.text = "LEVEL 4";
        }
        if(SpawnGrouping5.diffLvlUp == 5)
        {
            txt.text = "LEVEL 5";
        }
        if(SpawnGrouping5.diffLvlUp >= 6)
        {
            txt.text = "ENDLESS";
        }
      }     
    }
}
