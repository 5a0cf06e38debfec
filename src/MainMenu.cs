/*
 * Public handlers for menu buttons. Each one loads a scene by name, and that name must match a
 * scene added to the build.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
     public void PlayLVL1() {
        SceneManager.LoadScene("LVL1");
    }
    public void PlayLVL2() {
        SceneManager.LoadScene("LVL2");
    }
     public void PlayLVL3() {
        SceneManager.LoadScene("LVL3");
    }
     public void PlayLVL4() {
        SceneManager.LoadScene("LVL4");
    }
    public void PlayLVL5() {
        SceneManager.LoadScene("LVL5");
    }

    public void QuitGame()
    {
        // Application.Quit has no effect when playing inside the Unity Editor.
        Application.Quit();
    } 
}
