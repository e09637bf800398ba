/*
 * Loads the menu or game scene asynchronously, showing the loading object while the coroutine
 * waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneGameManager : TSingleton<SceneGameManager>
{
    public AsyncOperation aSyn;
    public GameObject loading;

    string m_SceneSlash = "SlashScreen";
    string m_SceneMenu = "Menu";
    string m_SceneGame = "Game";

    /// <summary>
    /// Load Scene Menu
    /// </summary>
    public void LoadSceneMenu()
    {
        StartCoroutine(LoadScene(m_SceneMenu));
    }

    /// <summary>
    /// Load Scene Play Play
    /// </summary>
    public void LoadSceneGame()
    {
        StartCoroutine(LoadScene(m_SceneGame));
    }

    /// <summary>
    /// Load Scene
    /// </summary>
    /// <param name="nameScene"></param>
    /// <returns></returns>
    IEnumerator LoadScene(string nameScene)
    {
        // The same loading object is shown before the load starts and hidden once isDone turns
        // true.
        loading.SetActive(true);
        aSyn = SceneManager.LoadSceneAsync(nameScene);
        while (!aSyn.isDone)
        {
            Debug.Log("wait for loading " + aSyn.progress);
            // Yielding a bool only waits one frame, so the loop polls isDone and logs progress
            // each frame until loading completes.
            yield return aSyn.isDone;
        }
        loading.SetActive(false);
    }
}
