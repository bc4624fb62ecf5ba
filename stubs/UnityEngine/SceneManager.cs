// Stand-in for Unity's scene loading: the host registers how each scene is built. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Host-side: how the scene of that name is built, as its scene file would.</summary>
        public static void Register(string sceneName, Action build) { scenes[sceneName] = build; }

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded: it is not in the build settings.");
                return;
            }
            foreach (var go in Object.world.ToArray())
                if (!go.kept) Object.Destroy(go);
            build();
        }
    }
}
