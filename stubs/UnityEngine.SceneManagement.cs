// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): it records the scene asked for,
// which the host loads at the end of the frame.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build's scenes, by build index
        public static readonly List<string> buildScenes = new List<string>();
        public static string sceneToLoad;

        public static void LoadScene(string sceneName)
        {
            sceneToLoad = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            sceneToLoad = buildScenes[sceneBuildIndex];
        }
    }
}
