// Stand-in for Unity's UnityEngine.SceneManagement, not Unity: loads and unloads finish at the next
// Engine.Frame, as an async load finishes later.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single, Additive
    }

    public static class SceneManager
    {
        public static int sceneCount => Engine.Loaded.Count;

        public static void LoadSceneAsync(string sceneName, LoadSceneMode mode) => Engine.Pending.Add(() => Engine.Load(sceneName, mode));
        public static void UnloadSceneAsync(string sceneName) => Engine.Pending.Add(() => Engine.Unload(sceneName));
    }
}
