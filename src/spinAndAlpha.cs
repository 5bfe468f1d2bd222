/*
 * Spins the sprite around z by degree at speed degrees per second, fading it in over the first
 * half of the turn and out over the second. It then waits spaceTime and repeats.
 */
using UnityEngine;

/// <summary>
/// 旋转并变透明的效果
/// </summary>
public class spinAndAlpha : MonoBehaviour
{
    /// <summary>
    /// 效果旋转的度数
    /// </summary>
    public float degree;

    /// <summary>
    /// 旋转速度
    /// </summary>
    public float speed;

    /// <summary>
    /// 每次旋转结束等待时间
    /// </summary>
    public float spaceTime;

    float alphaChangeValue;

    UISprite sp;

    float nowDegree;
    bool isNowHalf;

    bool isSpace;
    float nowTime;
	// Use this for initialization
    void Start()
    {
        sp = gameObject.GetComponent<UISprite>();
        isSpace = false;
        nowDegree = 0f;
        isNowHalf = true;
        // The alpha rate is 1 over half the spin time: degree 180 and speed 90 give a 2 s spin, so
        // alpha changes by 1 per second.
        alphaChangeValue = 1f / (degree / speed / 2f);
        sp.alpha = 0;
    }
	
	// Update is called once per frame
    void Update()
    {
        if (!isSpace)
        {
            gameObject.transform.Rotate(new Vector3(0, 0, -speed * Time.deltaTime));
            nowDegree += speed * Time.deltaTime;
            if (nowDegree >= degree / 2f)
                isNowHalf = false;
            if(isNowHalf)
                sp.alpha += alphaChangeValue * Time.deltaTime;
            else
                sp.alpha -= alphaChangeValue * Time.deltaTime;
        }

        // Once the full angle is reached, rotation stops and nowTime counts the pause up to
        // spaceTime.
        if (nowDegree >= degree)
        {
            isSpace = true;
            nowTime += Time.deltaTime;
            if (nowTime >= spaceTime)
            {
                nowTime = 0;
                setToBegion();
                isSpace = false;
            }
        }
	
	}


    private void setToBegion()
    {
        // Turning back by degree undoes the spin before the next cycle starts.
        gameObject.transform.Rotate(new Vector3(0, 0, degree));
        nowDegree = 0f;
        isNowHalf = true;
        sp.alpha = 0;
    }
}
