/*
 * Overrides the DayWatcher hooks; only minute and hour changes do anything, and each writes one
 * line to the Unity log.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 游戏日监听器
/// </summary>
public class GameDayWatcher : DayWatcher {

    protected override void OnDayChange() {
    }
    protected override void OnMinuteChange() {
        Debug.Log("OnMinuteChange");
    }

    protected override void OnSecondChange() {
    }

    protected override void OnHourChange() {
        Debug.Log("OnHourChange");
    }
}
