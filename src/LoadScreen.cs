/*
 * Waits three seconds after the object starts, then loads the scene named main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScreen : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(this.Load());
    }

    IEnumerator Load()
    {
        // The delay follows Time.timeScale.
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("main");
    }

}
