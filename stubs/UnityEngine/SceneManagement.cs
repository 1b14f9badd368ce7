// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the scene that the host
// registered under the name is built at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.Load(sceneName);

        /// <summary>progress climbs to 0.9 over a few frames and waits there while allowSceneActivation is false.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.LoadAsync(sceneName);
    }
}
