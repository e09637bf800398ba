// Stand-in for UnityEngine.Application and UnityEngine.Screen (not the Unity engine's types): host settings.
namespace UnityEngine
{
    /// <summary>The running application: version from the host's settings, quit and open-URL requests.</summary>
    public static class Application
    {
        public static string version { get; set; } = "";

        /// <summary>Asks the host to end after the current frame.</summary>
        public static void Quit() { Engine.RequestQuit(); }

        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url) { System.Console.Out.WriteLine("OpenURL: " + url); }
    }

    /// <summary>The display size, in pixels, from the host's settings.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
