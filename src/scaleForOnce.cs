/*
 * Grows the object's x and y scale linearly from 1 to scaleX and scaleY over animationTime
 * seconds, one step per frame.
 */
using UnityEngine;

/// <summary>
/// 放大一次的UI效果
/// </summary>
public class scaleForOnce : MonoBehaviour
{
    public float scaleX;
    public float scaleY;

    /// <summary>
    /// 动画时间
    /// </summary>
    public float animationTime;
    private float scaleSpeedX;
    private float scaleSpeedY;
    private float nowScaleX;
    private float nowScaleY;

	// Use this for initialization
    void Start()
    {
        nowScaleX = 1f;
        nowScaleY = 1f;
        scaleSpeedX = (scaleX - nowScaleX) / animationTime;
        scaleSpeedY = (scaleY - nowScaleY) / animationTime;
    }
	
	// Update is called once per frame
    void Update()
    {
        gameObject.transform.localScale = new Vector3(nowScaleX, nowScaleY, 1);
        // Growth stops once either axis passes its target, so the last frame can overshoot
        // slightly; targets below 1 leave the scale at 1.
        if (nowScaleX <= scaleX && nowScaleY <= scaleY)
        {
            nowScaleX += scaleSpeedX * Time.deltaTime;
            nowScaleY += scaleSpeedY * Time.deltaTime;
        }
    }
}
