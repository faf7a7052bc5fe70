// Stand-in for the Unity engine's scene loading: the start registers a builder for each build index.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;
        internal static int pending = -1;

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = -1;
            Engine.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}
