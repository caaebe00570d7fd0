// Stand-in for the Unity engine's UnityEngine.SceneManagement. The scenes are not in this repo:
// loading one destroys, at the end of the frame, every object not kept by DontDestroyOnLoad and
// makes its build index the active one; a host builds the new scene's objects. Written for this
// project from the way its scripts call the engine; it is not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene };
        }
    }
}
