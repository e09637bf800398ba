// Stand-in for UnityEngine.Debug (not the Unity engine's type): logs go to standard output.
namespace UnityEngine
{
    /// <summary>Engine log.</summary>
    public static class Debug
    {
        /// <summary>Writes message as one line on the Console.Out current at the call.</summary>
        public static void Log(object message) { System.Console.Out.WriteLine(message == null ? "Null" : message.ToString()); }
    }
}
