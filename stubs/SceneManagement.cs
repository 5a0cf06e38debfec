// Stand-in for UnityEngine.SceneManagement: the scene's name, and loading a scene, which
// StandIn.Engine does at the end of the frame from the builder registered under that name.
using StandIn;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }

        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}
