// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). There are no scene files: the
// host gives a builder for each scene name, and a load takes effect at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active, pending;

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void Apply()
        {
            if (pending == null)
                return;
            GameObject.all.RemoveAll(g => !g.keep);
            Physics.contacts.Clear();
            active = pending;
            pending = null;
            builders[active]();
        }
    }
}
