/*
 * Floating score popup that rises each physics step. Its sprite is picked from the active scene's
 * spawner diffLvlUp. LVL1 maps 1 to index 0 and 6 or more to index 5. Each later scene starts one
 * index higher, and all are capped at 5. The object destroys itself about one second after it
 * first runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scoreAdditionImage : MonoBehaviour
{
public Sprite[] spr;
/// <summary>
/// Starts at 0 and keeps its last value when no branch matches, for example when diffLvlUp is 0.
/// </summary>
private int sprNumber;
private int currAddPoints;
void Start()
{

}

void FixedUpdate()
{
  // 0.05 units per fixed step is 2.5 units per second at Unity's default 0.02 s fixed timestep.
  transform.position = new Vector2(transform.position.x , transform.position.y + 0.05f);

  if (SceneManager.GetActiveScene().name == "LVL1")
      {
        // The mapping is index = diffLvlUp - 1 here, so spr needs at least 6 entries.
        if(spawnGrouping.diffLvlUp == 1)
        {
            sprNumber = 0;
        }
        if(spawnGrouping.diffLvlUp == 2)
        {
            sprNumber = 1;      
        }
        if(spawnGrouping.diffLvlUp == 3)
        {
            sprNumber = 2;
        }
        if(spawnGrouping.diffLvlUp == 4)
        {
            sprNumber = 3;
        }
        if(spawnGrouping.diffLvlUp == 5)
        {
            sprNumber = 4;
        }
        if(spawnGrouping.diffLvlUp >= 6)
        {
            sprNumber = 5;
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = spr[sprNumber];
        
        // Invoke is queued again on every step the object lives. The first call fires about 1 s
        // after the first step and destroys the object, which ends the rest.
        Invoke("removeAddScore" , 1f);
      }  
      if (SceneManager.GetActiveScene().name == "LVL2")
      {
        if(SpawnGrouping2.diffLvlUp == 1)
        {
            // LVL2 is shifted by one. For example, diffLvlUp 3 gives index 3, and both 5 and 6 or
            // more give 5.
            sprNumber = 1;
        }
        if(SpawnGrouping2.diffLvlUp == 2)
        {
            sprNumber = 2;      
        }
        if(SpawnGrouping2.diffLvlUp == 3)
        {
            sprNumber = 3;
        }
        if(SpawnGrouping2.diffLvlUp == 4)
        {
            sprNumber = 4;
        }
        if(SpawnGrouping2.diffLvlUp == 5)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping2.diffLvlUp >= 6)
        {
            sprNumber = 5;
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = spr[sprNumber];     
        Invoke("removeAddScore" , 1f);
      }     

        if (SceneManager.GetActiveScene().name == "LVL3")
      {
        if(SpawnGrouping3.diffLvlUp == 1)
        {
            // LVL3 is shifted by two, so diffLvlUp 4 already reaches the cap of 5.
            sprNumber = 2;
        }
        if(SpawnGrouping3.diffLvlUp == 2)
        {
            sprNumber = 3;      
        }
        if(SpawnGrouping3.diffLvlUp == 3)
        {
            sprNumber = 4;
        }
        if(SpawnGrouping3.diffLvlUp == 4)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping3.diffLvlUp == 5)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping3.diffLvlUp >= 6)
        {
            sprNumber = 5;
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = spr[sprNumber];     
        Invoke("removeAddScore" , 1f);
      }     

      if (SceneManager.GetActiveScene().name == "LVL4")
      {
        if(SpawnGrouping4.diffLvlUp == 1)
        {
            // LVL4 is shifted by three, and 3 and above give 5.
            sprNumber = 3;
        }
        if(SpawnGrouping4.diffLvlUp == 2)
        {
            sprNumber = 4;      
        }
        if(SpawnGrouping4.diffLvlUp == 3)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping4.diffLvlUp == 4)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping4.diffLvlUp == 5)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping4.diffLvlUp >= 6)
        {
            sprNumber = 5;
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = spr[sprNumber];     
        Invoke("removeAddScore" , 1f);
      } 
         if (SceneManager.GetActiveScene().name == "LVL5")
      {
        if(SpawnGrouping5.diffLvlUp == 1)
        {
            // LVL5 is shifted by four, and 2 and above give 5.
            sprNumber = 4;
        }
        if(SpawnGrouping5.diffLvlUp == 2)
        {
            sprNumber = 5;      
        }
        if(SpawnGrouping5.diffLvlUp == 3)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping5.diffLvlUp == 4)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping5.diffLvlUp == 5)
        {
            sprNumber = 5;
        }
        if(SpawnGrouping5.diffLvlUp >= 6)
        {
            sprNumber = 5;
        }
        gameObject.GetComponent<SpriteRenderer>().sprite = spr[sprNumber];     
        Invoke("removeAddScore" , 1f);
      } 
}

/// <summary>
/// Reached only through Invoke by its string name, so renaming it breaks the timed removal without
/// any compile error.
/// </summary>
private void removeAddScore() 
{
   Destroy(gameObject);
}

}
