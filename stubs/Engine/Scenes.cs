// Stand-in for the Unity engine's UnityEngine.SceneManagement (SceneManager, Scene, LoadSceneMode) and the
// two-argument UnityAction. Not the real engine: a scene is a name; the host builds its objects on sceneLoaded.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>Callback with two arguments.</summary>
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    /// <summary>How a scene is loaded; only Single is used.</summary>
    public enum LoadSceneMode { Single }

    /// <summary>A scene, known by its name.</summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>Loads scenes by name: at the end of the next frame the old scene's objects go and sceneLoaded is raised.</summary>
    public static class SceneManager
    {
        class Load { public string name; public int frame; public AsyncOperation op; }
        static readonly List<Load> s_Loads = new List<Load>();
        static string s_Active = "";

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { name = s_Active }; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            s_Loads.Add(new Load { name = sceneName, frame = Engine.s_Frame + 1, op = op });
            return op;
        }

        /// <summary>End of frame: completes the loads that are due, in order.</summary>
        internal static void ProcessLoads()
        {
            while (s_Loads.Count > 0 && s_Loads[0].frame <= Engine.s_Frame)
            {
                var load = s_Loads[0];
                s_Loads.RemoveAt(0);
                foreach (var go in Engine.Roots()) if (!go.m_DontDestroy) Engine.DestroyNow(go);
                s_Active = load.name;
                load.op.progress = 1;
                load.op.isDone = true;
                sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
            }
        }

        internal static void ResetState() { s_Loads.Clear(); s_Active = ""; sceneLoaded = null; }
    }
}
