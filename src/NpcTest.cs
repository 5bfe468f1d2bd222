/*
 * Test helper that reads number-row keys into a level id and sends it to the server as a
 * test-level request. Each digit key appends a decimal digit to m_levelId, and the first key also
 * starts a two-second window. When the window ends, the collected id is sent through MsgLoop and
 * the state is reset.
 */
using MsgDefine;
using DevelopEngine;
using Development.Network;
using UnityEngine;

public class NpcTest : MonoBehaviour
{
    private int m_levelId = 0;
    private bool m_isInput = false;
    /// <summary>
    /// Countdown in seconds, started by the first digit key; later keys add digits without
    /// restarting it.
    /// </summary>
    private float m_intervalTime = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            // Alpha0 appends a zero, e.g. pressing 1, 0 and 5 within the window gives 105.
            m_levelId *= 10;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            m_levelId *= 10;
            m_levelId += 2;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            m_levelId *= 10;
            m_levelId += 3;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            m_levelId *= 10;
            m_levelId += 4;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            m_levelId *= 10;
            m_levelId += 5;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            m_levelId *= 10;
            m_levelId += 6;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            m_levelId *= 10;
            m_levelId += 7;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            m_levelId *= 10;
            m_levelId += 8;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            m_levelId *= 10;
            m_levelId += 9;

            m_isInput = true;
        }
        else if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            m_levelId *= 10;
            m_levelId += 1;

            m_isInput = true;
        }

        if (m_isInput)
        {
            // Pressing 4 then 2 within two seconds sends 42; the request goes out on the first
            // frame after the countdown has reached zero or less.
            if (m_intervalTime > 0)
            {
                m_intervalTime -= Time.deltaTime;
            }
            else
            {
                if(m_levelId == 0)
                {
                    // An id of zero, e.g. from pressing only 0, is sent as 1.
                    m_levelId = 1;
                }
                Msg_c2s_TestLevel msg = new Msg_c2s_TestLevel();
                msg.levelId = m_levelId;
                // The message is serialised into the shared small message buffer and sent with its
                // computed length.
                MsgSn smallMsgSn = MonoSingleton<MsgLoop>.Instance.SmallMsgSn;
                msg.Sn(smallMsgSn);
                DevelopEngine.MonoSingleton<MsgLoop>.Instance.Send(smallMsgSn.GetMsg(), smallMsgSn.CalcLen());

                m_levelId = 0;
                m_intervalTime = 2f;
                m_isInput = false;
            }
        }
	}
}
