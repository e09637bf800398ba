/*
 * Gives a MonoBehaviour type a static Instance that finds the scene object of type T on first
 * access, caches it, and clears the cache when that object is destroyed.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class TSingleton<T> : MonoBehaviour where T : UnityEngine.Object
{
    [SerializeField]
    bool m_IsNeedDestroy;
    private static bool m_IsNeedDestroyRef;

    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (TSingleton<T>.m_Instance == null)
            {
                TSingleton<T>.m_Instance = (T)FindObjectOfType(typeof(T));
                // The found instance's GameObject survives scene loads unless that instance's
                // m_IsNeedDestroy is set; nothing is kept when none is found.
                if(m_Instance != null)
                {
                // T must derive from TSingleton<T>, since the found object is cast back to read
                // its flag.
                m_IsNeedDestroyRef = (m_Instance as TSingleton<T>).m_IsNeedDestroy;
                if(!m_IsNeedDestroyRef)
                {
                DontDestroyOnLoad(m_Instance);
                }
                }
            }
            return TSingleton<T>.m_Instance;
        }
    }

    void OnDestroy()
    {
        // Destroying any other copy leaves the cache intact.
        if (m_Instance == this)
        {
            m_Instance = null;
        }
    }

}
