// Stand-in for UnityEngine.SceneManagement. Scenes are not written here: the table `scenes` maps
// each scene name to a builder that makes the scene's objects, and the example fills it. A load
// takes effect at the end of the frame, as in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;
        static AsyncOperation operation;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            operation = null;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return operation = new AsyncOperation();
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            string sceneName = pending;
            pending = null;
            if (!scenes.TryGetValue(sceneName, out var build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the scene table");
                return;
            }
            foreach (var go in GameObject.all.ToArray())
                if (go.transform.parent == null && !go.kept) Object.Destroy(go);
            Time.timeSinceLevelLoad = 0;
            build();
            Engine.Wake();
            if (operation != null) operation.isDone = true;
        }
    }
}
