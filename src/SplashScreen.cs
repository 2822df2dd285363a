/*
 * Counts each launch in two PlayerPrefs counters, then loads the main menu after three seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour
{
    private void Awake()
    {
        // Both counters default to 0, so the first launch stores 1.
        PlayerPrefs.SetInt("rateAppCounter", PlayerPrefs.GetInt("rateAppCounter", 0)+1);
        PlayerPrefs.SetInt("runCounter", PlayerPrefs.GetInt("runCounter", 0) + 1);
        StartCoroutine("LoadGame");
    }

    IEnumerator LoadGame()
    {
        yield return new WaitForSeconds(3.0f);

        Application.LoadLevel("MainMenu");
    }
}
