/*
 * Loads a scene by build index asynchronously, either at once through loadScene or after a
 * one-second wait through loadSceneFader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneLoader : MonoBehaviour
{
    public void loadScene(int num)
    {
        SceneManager.LoadSceneAsync(num);
    }

    public void loadSceneFader(int num)
    {
        StartCoroutine(loadSceneFaderC(num));
    }

    IEnumerator loadSceneFaderC(int num)
    {
        
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadSceneAsync(num);
    }
}
