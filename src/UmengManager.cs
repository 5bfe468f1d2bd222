/*
 * Forwards app lifecycle to Umeng Analytics from an object kept across scene loads: resume on
 * Awake, kill on quit.
 */
using System;
using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour
{
    private bool isPause = true;
    void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
    }

    void OnApplicationPause()
    {
        if (isPause)
        {
            Analytics.onPause();
        }
        else
        {
            Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
        }
        // Toggling makes successive callbacks alternate pause, resume, pause, beginning with
        // pause.
        isPause = !isPause;
    }

    void OnApplicationQuit()
    {
        Analytics.onKillProcess();
    }

}
