/*
 * Answers both ExitCallback events only by logging which method was called.
 */
using UnityEngine;

public class ExitCallbackImpl : MonoBehaviour, ExitCallback
{
    public void OnGameExit()
    {
        log("ExitCallbackImpl call OnGameExit method");
    }

    public void OnNo3rd()
    {
        log("ExitCallbackImpl call OnNo3rd method");
    }

    private static void log(string msg)
    {
        // MonoBehaviour.print is static, so this works from a static method and writes through
        // Debug.Log.
        print("ljSdk demo " + msg);
    }
}
