/*
 * Makes FlickerObject pulse while m_isFlicker is set. It alternates one-second NGUI scale tweens
 * toward Vector3.zero and toward m_scale, and swaps direction every FlickerTime seconds.
 * StartFilcker and StopFilcker flip that flag and start the first tween.
 */
using UnityEngine;

public class Flicker : MonoBehaviour
{
    public GameObject FlickerObject;
    public bool m_isFlicker;
    public float FlickerTime = 2f;
    public Vector3 m_scale = Vector3.zero;
    private float m_deltaTime;
    bool m_isActive = true;
    /// <summary>
    /// 关闭闪烁
    /// </summary>
    public void StopFilcker()
    {
        m_isFlicker = false;
        TweenScale.Begin(FlickerObject, 1f, Vector3.zero);
    }
    /// <summary>
    /// 开启闪烁
    /// </summary>
    public void StartFilcker()
    {
        m_isFlicker = true;
        TweenScale.Begin(FlickerObject, 1f, m_scale);
    }
    public void StartFilcker(float flickerTime,Vector3 scale)
    {
        FlickerTime = flickerTime;
        m_isFlicker = true;
        m_scale = scale;
        TweenScale.Begin(FlickerObject, 1f, m_scale);
    }
	void Start ()
    {
	}
	void Update () 
    {
        if (m_isFlicker)
        {
            // m_deltaTime starts at 0, so the first flickering frame flips m_isActive from true to
            // false and arms a 2-second wait with the default FlickerTime. The object then grows
            // toward m_scale for about 2 s and shrinks for 2 s, and so on. The tween is re-issued
            // every frame of a phase.
            if (m_deltaTime <= 0)
            {
                m_isActive = !m_isActive;
                m_deltaTime = FlickerTime;
            }
            else
            {
                m_deltaTime -= Time.deltaTime;
                if (m_isActive)
                {
                    TweenScale.Begin(FlickerObject, 1f, Vector3.zero);
                }
                else
                {
                    TweenScale.Begin(FlickerObject, 1f, m_scale);
                }                
            }
        }
	}

}
