/*
 * Runs a level's player health, game-over flow, periodic autosave and upgrade shop. Update watches
 * the active scene by name, and on entering LVL1 to LVL5 it reloads saved upgrade levels through
 * LoadPlayer and raises the regen rate by HPRgnLVL × 0.0033. Each frame it then regenerates php
 * toward 1 and passes it to healthBar. ptd lowers php and, at zero, banks moneyPoints.actualScore
 * into store credit, saves and calls EndGame, which freezes time and swaps screens. The shop
 * methods spend credit on levels and save at once. The static gameHasEnded and difficultyInc are
 * read by the enemy scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameHandler : MonoBehaviour
{
    public healthBar healthBar;
    /// <summary>
    /// Health as a fraction from 0 to 1: ptd lowers it, Update regenerates it and clamps it at 1,
    /// and healthBar.SetSize receives it.
    /// </summary>
    private float php = 1f;
    /// <summary>
    /// Static, so it outlives scene loads; GoToMenu and Restart reset it.
    /// </summary>
    public static bool gameHasEnded = false;
    /// <summary>
    /// Fraction of full health regained per second; for example, the base 0.0025 plus HPRgnLVL 2 ×
    /// 0.0033 gives 0.0091, about 110 seconds from empty to full.
    /// </summary>
    private float healthRegen;
    /// <summary>
    /// Score price of the next RegenIncrease; Start resets it to 250 and each purchase adds 250.
    /// </summary>
    public static int healthCost = 250;
    /// <summary>
    /// Added to enemy speed while enemies close in on the player; it is not set in this class.
    /// </summary>
    public static int difficultyInc;
    public GameObject gameOverScreen;
    public GameObject activeGameScreen;
    public GameObject shake;
    public int HPRgnLVL;
    public int atkSpdLVL;
    public int moveSpdLVL;
    public int currentStoreCredit;
    public int hpMax;
    private float timeToSave;
    /// <summary>
    /// Scene last handled by Update (0 menu, 1 to 5 levels), so each scene's setup runs once per
    /// entry; it starts at 0, so the menu does not load on its first frame.
    /// </summary>
    private int CurrScene;
    /// <summary>
    /// Seconds left before EndGame may show an ad; Update counts it down from 30.
    /// </summary>
    private float addTime;
    public int characterLVL;
    /// <summary>
    /// Comes from the save; while it is false, Update writes the starting levels and saves once.
    /// </summary>
    public bool firstTimeSetup;
    public float timeCounter;

    private void Start()
    {
        // The game screens are only toggled outside MainMenu.
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            gameOverScreen.SetActive(false);
            activeGameScreen.SetActive(true);
        }

        healthRegen = 0.0025f;
        php = 1f;
        healthCost = 250;
        timeToSave = 60f;
        addTime = 30f;
        
        
        SavePlayer();
    }

    private void Update()
    {
        // The countdown is clamped to exactly 0 because EndGame tests addTime == 0f.
        addTime -= 1f * Time.deltaTime;
        if (addTime <= 0f)
        {
            addTime = 0f;
        }
        // Sets every upgrade level to 1 and credit to 0, then saves so the flag persists.
        if (firstTimeSetup == false)
        {
            HPRgnLVL = 1;
            atkSpdLVL = 1;
            moveSpdLVL = 1;
            currentStoreCredit = 0;
            hpMax = 1;
            characterLVL = 1;
            firstTimeSetup = true;
            SavePlayer();
            UnityEngine.Debug.Log("SaveState not Found New one Created");
        }

        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            if (CurrScene != 0)
            {
                CurrScene = 0;
                LoadPlayer();
                UnityEngine.Debug.Log("set to lvl1");
                php = 1f;
            }
        }
        if (SceneManager.GetActiveScene().name == "LVL1")
        {
            if (CurrScene != 1)
            {
                LoadPlayer();
                // Runs after LoadPlayer has refreshed HPRgnLVL, and adds to the current rate
                // rather than replacing it.
                healthRegen += (HPRgnLVL*0.0033f);
                CurrScene = 1;
                UnityEngine.Debug.Log("set to lvl1");
                php = 1f;
            }
        }
        if (SceneManager.GetActiveScene().name == "LVL2")
        {
            if (CurrScene != 2)
            {
                LoadPlayer();
                healthRegen += (HPRgnLVL*0.0033f);
                CurrScene = 2;
                php = 1f;
            }
        }
        if (SceneManager.GetActiveScene().name == "LVL3")
        {
            if (CurrScene != 3)
            {
                LoadPlayer();
                healthRegen += (HPRgnLVL*0.0033f);
                CurrScene = 3;
                php = 1f;
            }
        }
        if (SceneManager.GetActiveScene().name == "LVL4")
        {
            if (CurrScene != 4)
            {
                LoadPlayer();
                healthRegen += (HPRgnLVL*0.0033f);
                CurrScene = 4;
                php = 1f;
            }
        }
        if (SceneManager.GetActiveScene().name == "LVL5")
        {
            if (CurrScene != 5)
            {
                LoadPlayer();
                healthRegen += (HPRgnLVL*0.0033f);
                CurrScene = 5;
                php = 1f;
            }
        }
        // Uses scaled time, so while timeScale is 0 after game over both this countdown and
        // addTime pause.
        timeToSave -= 1f * Time.deltaTime;
        if (timeToSave <= 0)
        {
            SavePlayer();
            timeToSave = 60f;
        }
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            healthBar.SetSize(php);
        }
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            // Regen is per second; the clamp keeps php at most 1.
            php += healthRegen * Time.deltaTime;
            if (php >= 1f)
            {
                php = 1f;
            }
        }
    }

    /// <summary>
    /// Damage is a fraction of full health, so 0.25 removes a quarter; at 0 or below, health clamps
    /// to 0, the run's score becomes store credit, and the game is saved before EndGame.
    /// </summary>
    public void ptd(float damage)
    {
        php = php - damage;
        if (php <= 0f)
        {
            php = 0f;
            currentStoreCredit += moneyPoints.actualScore;
            SavePlayer();
            EndGame();
        }
    }

    /// <summary>
    /// Buys extra regen with in-run score; for example, with a score of 600 and a cost of 250,
    /// regen gains hpgn, the score drops to 350 and the next cost is 500.
    /// </summary>
    public void RegenIncrease(float hpgn)
    {
        if (moneyPoints.scoreValue >= healthCost)
        {
            healthRegen += hpgn;
            moneyPoints.scoreValue -= healthCost;
            healthCost += 250;
            UnityEngine.Debug.Log("HpIncrease");
        }
    }

    /// <summary>
    /// An ad shows only when the cooldown is exactly 0 and an ad is ready, and it restarts the
    /// cooldown at 60. The game-over block is guarded by gameHasEnded, so it runs once; setting
    /// timeScale to 0 stops all deltaTime-driven movement and timers.
    /// </summary>
    public void EndGame()
    {
        if (addTime == 0f)
        {
            if (Advertisement.IsReady() == true)
            {
                Advertisement.Show();
                addTime = 60f;
            }
        }
        
        if (php <= 0f && gameHasEnded == false)
        {
            FindObjectOfType<soundManager>().Stop("Theme1");
            gameHasEnded = true;
            UnityEngine.Debug.Log("Game Over");
            gameOverScreen.SetActive(true);
            activeGameScreen.SetActive(false);
            Time.timeScale = 0f;
        }
    }

    /// <summary>
    /// timeScale must go back to 1 or the reloaded scene stays frozen, and the static gameHasEnded
    /// must be cleared or enemies in the new scene destroy themselves in FixedUpdate.
    /// </summary>
    public void Restart()
    {
        // Time resumes and the game is no longer over, as in GoToMenu.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        Time.timeScale = 1f;
        gameHasEnded = false;
        gameOverScreen.SetActive(false);
        activeGameScreen.SetActive(true);
    }

    /// <summary>
    /// Saves before leaving; ClearScreen hides both screens after 2 seconds, which now run in
    /// normal time because timeScale is already back to 1.
    /// </summary>
    public void GoToMenu()
    {
        SavePlayer();
        SceneManager.LoadScene("MainMenu");
        Time.timeScale = 1f;
        Invoke("ClearScreen", 2f);
        gameHasEnded = false;
    }

    private void ClearScreen()
    {
        gameOverScreen.SetActive(false);
        activeGameScreen.SetActive(false);
    }

    /// <summary>
    /// SendMessage calls a method named Shaker on the components of the shake object.
    /// </summary>
    public void hitshake()
    {
        shake.SendMessage("Shaker");

    }

    // PLAYER UPGRADE FUNC AND SAVES AND STUFF

    public void SavePlayer()
    {
        SaveSystem.SavePlayer(this);
        UnityEngine.Debug.Log("Player Saved");
    }

    /// <summary>
    /// weaponLVL maps to atkSpdLVL, hpRegen to HPRgnLVL and bootSpeed to moveSpdLVL.
    /// </summary>
    public void LoadPlayer()
    {
        // Fields copied from PlayerData onto this handler; with no save yet they stay as they are.
        PlayerData data = SaveSystem.LoadPlayer();
        if (data == null)
        {
            return;
        }

        atkSpdLVL = data.weaponLVL;
        HPRgnLVL = data.hpRegen;
        moveSpdLVL = data.bootSpeed;
        currentStoreCredit = data.currentStoreCredit;
        firstTimeSetup = data.firstTimeSetup;
        hpMax = data.hpMax;
        characterLVL = data.characterLVL;
        UnityEngine.Debug.Log("player loaded");
    }

    /// <summary>
    /// Each call buys at most one level, and going from level n to n+1 costs n × 10000 credit, up
    /// to level 10; for example, level 3 with 35000 credit ends at level 4 with 5000. ATKSPDUP and
    /// MOVESPD use the same prices.
    /// </summary>
    public void HPRGN()
    {
        if (HPRgnLVL == 1 && currentStoreCredit >= 10000)
        {         
            currentStoreCredit -= 10000;
            HPRgnLVL = 2;
            SavePlayer();
        }
        else if (HPRgnLVL == 2 && currentStoreCredit >= 20000)
        {
            currentStoreCredit -= 20000;
            HPRgnLVL = 3;
            SavePlayer();
        }
        else if (HPRgnLVL == 3 && currentStoreCredit >= 30000)
        {
            currentStoreCredit -= 30000;
            HPRgnLVL = 4;
            SavePlayer();
        }
        else if (HPRgnLVL == 4 && currentStoreCredit >= 40000)
        {
            currentStoreCredit -= 40000;
            HPRgnLVL = 5;
            SavePlayer();
        }
        else if (HPRgnLVL == 5 && currentStoreCredit >= 50000)
        {
            currentStoreCredit -= 50000;
            HPRgnLVL = 6;
            SavePlayer();
        }
        else if (HPRgnLVL == 6 && currentStoreCredit >= 60000)
        {
            currentStoreCredit -= 60000;
            HPRgnLVL = 7;
            SavePlayer();
        }
        else if (HPRgnLVL == 7 && currentStoreCredit >= 70000)
        {
            currentStoreCredit -= 70000;
            HPRgnLVL = 8;
            SavePlayer();
        }
        else if (HPRgnLVL == 8 && currentStoreCredit >= 80000)
        {
            currentStoreCredit -= 80000;
            HPRgnLVL = 9;
            SavePlayer();
        }
        else if (HPRgnLVL == 9 && currentStoreCredit >= 90000)
        {
            currentStoreCredit -= 90000;
            HPRgnLVL = 10;
            SavePlayer();
        }
    }

    public void ATKSPDUP()
    {
        if (atkSpdLVL == 1 && currentStoreCredit >= 10000)
        {
            currentStoreCredit -= 10000;
            atkSpdLVL = 2;
            SavePlayer();
        }
        else if (atkSpdLVL == 2 && currentStoreCredit >= 20000)
        {
            currentStoreCredit -= 20000;
            atkSpdLVL = 3;
            SavePlayer();
        }
        else if (atkSpdLVL == 3 && currentStoreCredit >= 30000)
        {
            currentStoreCredit -= 30000;
            atkSpdLVL = 4;
            SavePlayer();
        }
        else if (atkSpdLVL == 4 && currentStoreCredit >= 40000)
        {
            currentStoreCredit -= 40000;
            atkSpdLVL = 5;
            SavePlayer();
        }
        else if (atkSpdLVL == 5 && currentStoreCredit >= 50000)
        {
            currentStoreCredit -= 50000;
            atkSpdLVL = 6;
            SavePlayer();
        }
        else if (atkSpdLVL == 6 && currentStoreCredit >= 60000)
        {
            currentStoreCredit -= 60000;
            atkSpdLVL = 7;
            SavePlayer();
        }
        else if (atkSpdLVL == 7 && currentStoreCredit >= 70000)
        {
            currentStoreCredit -= 70000;
            atkSpdLVL = 8;
            SavePlayer();
        }
        else if (atkSpdLVL == 8 && currentStoreCredit >= 80000)
        {
            currentStoreCredit -= 80000;
            atkSpdLVL = 9;
            SavePlayer();
        }
        else if (atkSpdLVL == 9 && currentStoreCredit >= 90000)
        {
            currentStoreCredit -= 90000;
            atkSpdLVL = 10;
            SavePlayer();
        }
    }

    public void MOVESPD()
    {
        if (moveSpdLVL == 1 && currentStoreCredit >= 10000)
        {
            currentStoreCredit -= 10000;
            moveSpdLVL = 2;
            SavePlayer();
        }
        else if (moveSpdLVL == 2 && currentStoreCredit >= 20000)
        {
            currentStoreCredit -= 20000;
            moveSpdLVL = 3;
            SavePlayer();
        }
        else if (moveSpdLVL == 3 && currentStoreCredit >= 30000)
        {
            currentStoreCredit -= 30000;
            moveSpdLVL = 4;
            SavePlayer();
        }
        else if (moveSpdLVL == 4 && currentStoreCredit >= 40000)
        {
            currentStoreCredit -= 40000;
            moveSpdLVL = 5;
            SavePlayer();
        }
        else if (moveSpdLVL == 5 && currentStoreCredit >= 50000)
        {
            currentStoreCredit -= 50000;
            moveSpdLVL = 6;
            SavePlayer();
        }
        else if (moveSpdLVL == 6 && currentStoreCredit >= 60000)
        {
            currentStoreCredit -= 60000;
            moveSpdLVL = 7;
            SavePlayer();
        }
        else if (moveSpdLVL == 7 && currentStoreCredit >= 70000)
        {
            currentStoreCredit -= 70000;
            moveSpdLVL = 8;
            SavePlayer();
        }
        else if (moveSpdLVL == 8 && currentStoreCredit >= 80000)
        {
            currentStoreCredit -= 80000;
            moveSpdLVL = 9;
            SavePlayer();
        }
        else if (moveSpdLVL == 9 && currentStoreCredit >= 90000)
        {
            currentStoreCredit -= 90000;
            moveSpdLVL = 10;
            SavePlayer();
        }
    }

    public void QuitGame()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
}
