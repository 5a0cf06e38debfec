/*
 * Pause shows the panel, freezes game time and sets a static flag other scripts can read. Resume
 * undoes all three.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public static bool gamePaused = false;
    public GameObject pauseMenuUI;

    void Update()
    {

    }

    public void Pause()
    {
        pauseMenuUI.SetActive(true);
        // A timeScale of 0 stops FixedUpdate and makes deltaTime 0, but Update keeps running.
        Time.timeScale = 0f;
        gamePaused = true;
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        gamePaused = false;
    }

    public void LeaveGame()
    {
        Application.Quit();
    }
}
