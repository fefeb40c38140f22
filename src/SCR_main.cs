/*
 * Performs a requested scene change in the next Update after fadeReady is set, clearing the flag
 * first.
 */
using UnityEngine;

public class SCR_main : MonoBehaviour {
    public static string gotoScene;
    public static bool fadeReady;

    void Update()
    {
        if (fadeReady)
        {
            fadeReady = false;
            Application.LoadLevel(gotoScene);
        }
    }
}
