/*
 * One shared MsgQueue, created on first access, into which GameConnector enqueues parsed and
 * disconnect messages.
 */
using Development.Network;
using UnityEngine;

/// <summary>
/// 游戏消息队列
/// </summary>
public class GameMsgQueue : MsgQueue {

    private static GameMsgQueue mInstance;

    public static GameMsgQueue Instance {
        get {
            if (mInstance == null) {
                mInstance = new GameMsgQueue();
            }
            return mInstance;
        }
    }
}
