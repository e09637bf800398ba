using UnityEngine;

/// <summary>
/// The same scene-found global instance as TSingleton; the scripts use both names.
/// </summary>
public class Singleton<T> : TSingleton<T> where T : UnityEngine.Object
{
}
