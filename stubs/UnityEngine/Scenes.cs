// Stand-in for the Unity engine's scene management (scenes are built by the host, by build index).
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Runtime.ActiveSceneName }; }
        public static void LoadScene(int sceneBuildIndex) { Runtime.RequestScene(sceneBuildIndex, null); }
        public static void LoadScene(string sceneName) { Runtime.RequestScene(-1, sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Runtime.RequestScene(sceneBuildIndex, null); }
    }
}
