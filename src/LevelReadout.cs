/*
 * Drives a level-banner animation from the current difficulty of the active scene's spawner. In
 * each of the scenes LVL1 to LVL5, every frame advances a shared timer and sets "Finished" once it
 * reaches 4 seconds. When that scene's spawner reports a static diffLvlUp of 2 or more and the
 * latch is open, the timer restarts at -1, the latch closes, and "Finished" is swapped for
 * "NewLVL". NextLVL reopens the latch. Until it is called, no further "NewLVL" is raised, whatever
 * diffLvlUp does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelReadout : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake from this object; the triggers below need an Animator on the same
    /// GameObject.
    /// </summary>
    Animator anim;
    /// <summary>
    /// Seconds since the banner last started. It is public, so an Inspector value is replaced by
    /// the 0 set in Awake.
    /// </summary>
    public float time;
    /// <summary>
    /// Overwritten in Awake with this object's own RectTransform, so an Inspector assignment has no
    /// effect.
    /// </summary>
    public RectTransform mine;
    /// <summary>
    /// Latch that stops the level-change branch from firing again every frame while diffLvlUp stays
    /// high.
    /// </summary>
    bool resetTime;

    void Awake(){
        mine = GetComponent<RectTransform>();
        anim = GetComponent<Animator>();

        time = 0;
    }
    void Update()
    {
        if(SceneManager.GetActiveScene().name == "LVL1")
        {   
        // Time.deltaTime scales with Time.timeScale, so the timer stops while timeScale is 0.
        time = time + 1 * Time.deltaTime;

        // The trigger is set again on every frame past 4 seconds until the timer is reset.
        if(time >= 4)
        {
            anim.SetTrigger("Finished");
        }
        // The five checks for 2, 3, 4, 5 and 6 or more all do the same thing. The first one that
        // matches closes the latch, so at most one fires per frame.
        if(spawnGrouping.diffLvlUp == 2 && !resetTime)
        {
            // Starting at -1 gives one extra second. "Finished" then fires again after 5 seconds
            // instead of 4, because the timer must climb from -1 to 4.
            time = -1;
            resetTime = true;
            // Clears any pending "Finished" so it cannot be consumed together with "NewLVL".
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(spawnGrouping.diffLvlUp == 3 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");     
        }
        if(spawnGrouping.diffLvlUp == 4 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(spawnGrouping.diffLvlUp == 5 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(spawnGrouping.diffLvlUp >= 6 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        }

        // This block and the LVL3, LVL4 and LVL5 blocks repeat the LVL1 logic against their own
        // spawner class. Only the block whose scene name matches runs, so the timer is advanced
        // once per frame.
        if(SceneManager.GetActiveScene().name == "LVL2")
        {

        time = time + 1 * Time.deltaTime;

        if(time >= 4)
        {
            anim.SetTrigger("Finished");
        }
        if(SpawnGrouping2.diffLvlUp == 2 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping2.diffLvlUp == 3 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");     
        }
        if(SpawnGrouping2.diffLvlUp == 4 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping2.diffLvlUp == 5 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping2.diffLvlUp >= 6 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        }
        if(SceneManager.GetActiveScene().name == "LVL3")
        {

        time = time + 1 * Time.deltaTime;

        if(time >= 4)
        {
            anim.SetTrigger("Finished");
        }
        if(SpawnGrouping3.diffLvlUp == 2 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping3.diffLvlUp == 3 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");     
        }
        if(SpawnGrouping3.diffLvlUp == 4 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping3.diffLvlUp == 5 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping3.diffLvlUp >= 6 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        }
        if(SceneManager.GetActiveScene().name == "LVL4")
        {

        time = time + 1 * Time.deltaTime;

        if(time >= 4)
        {
            anim.SetTrigger("Finished");
        }
        if(SpawnGrouping4.diffLvlUp == 2 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping4.diffLvlUp == 3 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");     
        }
        if(SpawnGrouping4.diffLvlUp == 4 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping4.diffLvlUp == 5 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping4.diffLvlUp >= 6 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        }
        if(SceneManager.GetActiveScene().name == "LVL5")
        {

        time = time + 1 * Time.deltaTime;

        if(time >= 4)
        {
            anim.SetTrigger("Finished");
        }
        if(SpawnGrouping5.diffLvlUp == 2 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping5.diffLvlUp == 3 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");     
        }
        if(SpawnGrouping5.diffLvlUp == 4 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping5.diffLvlUp == 5 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        if(SpawnGrouping5.diffLvlUp >= 6 && !resetTime)
        {
            time = -1;
            resetTime = true;
            anim.ResetTrigger("Finished");
            anim.SetTrigger("NewLVL");
        }
        }
    }

    /// <summary>
    /// Reopens the latch. If diffLvlUp is still 2 or more, the next Update in a matching scene
    /// raises "NewLVL" again at once.
    /// </summary>
    public void NextLVL ()
    {
     resetTime = false;   
     // Drops an unconsumed "NewLVL" so it does not fire later.
     anim.ResetTrigger("NewLVL");
    
    }
}
