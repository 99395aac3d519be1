// Stand-in for Unity (UnityEngine.SceneManagement): loading a scene clears the current one and builds
// the one the host registered under that name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.Load(sceneName);
        }
    }
}
