/*
 * Waits one second after Start, then loads the SplashScreen scene asynchronously, replacing every
 * open scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BootUpGame : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(startLoading());
    }

    IEnumerator startLoading()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadSceneAsync("SplashScreen", LoadSceneMode.Single);
    }
}
