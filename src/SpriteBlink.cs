/*
 * Drives a UISprite's alpha through a blink state machine. BlinkStart fades the sprite down and up
 * showBlinkCount times, then it holds at full alpha for showTime. BlinkEnd then runs endBlinkCount
 * more fades before initAllState hides the sprite and returns to sleep. Update steps the fade each
 * frame and counts the wait.
 */
using UnityEngine;

/// <summary>
/// 闪烁效果状态机类型
/// </summary>
public enum EspMainState
{
    show,
    wait,
    end,
    sleep,
    stop,
}

/// <summary>
/// 闪烁效果状态机子状态机类型
/// </summary>
public enum EspSubState
{
    upAlpha,
    downAlpha,
    stop,
}

/// <summary>
/// 闪烁效果类
/// </summary>
public class SpriteBlink : MonoBehaviour
{
    /// <summary>
    /// 闪烁效果等待时间
    /// </summary>
    public float showTime;

    /// <summary>
    /// 一轮闪烁效果有几次闪动
    /// </summary>
    public int showBlinkCount;

    /// <summary>
    /// 本次一共有几轮闪烁效果
    /// </summary>
    public int endBlinkCount;


    private UISprite sprite;


    /// <summary>
    /// 闪烁效果一次完整变色的时间
    /// </summary>
    public float AlphaChangeAllTime;

    /// <summary>
    /// Alpha step applied per frame; it is fixed when initAllState runs and is not recomputed each
    /// frame.
    /// </summary>
    private float AlphaChangeValue;

    private EspMainState spMainState;

    private EspSubState spSubState;

    private int nowShowBlinkCount;

    private int nowEndBlinkCount;

    private float nowWaitTime;    

    /// <summary>
    /// 启动完整变色效果的接口函数
    /// </summary>
    public void BlinkEnd()
    {
        // nowEndBlinkCount is not reset here; only initAllState clears it.
        sprite.alpha = 1;
        nowShowBlinkCount = 0;
        spMainState = EspMainState.end;
        spSubState = EspSubState.downAlpha;
    }


    /// <summary>
    /// 启动循环变色效果的接口函数
    /// </summary>
    public void BlinkStart()
    {
        sprite.alpha = 1;
        nowShowBlinkCount = 0;
        spMainState = EspMainState.show;
        spSubState = EspSubState.downAlpha;
    }


    public void endShow()
    {
        initAllState();
    }


    /// <summary>
    /// 状态机到等待态的标识函数
    /// </summary>
    public EspMainState MainState
    {
        get { return spMainState; }
    }


    // Use this for initialization
    void Start()
    {
        sprite = gameObject.GetComponent<UISprite>();
        initAllState();
    }

    private void initAllState()
    {
        // Example: a 0.02 s frame and AlphaChangeAllTime of 0.5 give 0.04 per frame, so a fade
        // from 0 to 1 takes 25 frames however later frames vary.
        AlphaChangeValue = Time.deltaTime / AlphaChangeAllTime;
        nowShowBlinkCount = 0;
        nowEndBlinkCount = 0;
        nowWaitTime = 0;
        spMainState = EspMainState.sleep;
        spSubState = EspSubState.stop;
        sprite.alpha = 0;
    }

	// Update is called once per frame
    void Update()
    {
        if (spSubState == EspSubState.upAlpha)
            AlphaUp();
        if (spSubState == EspSubState.downAlpha)
            AlphaDown();
        if (spMainState == EspMainState.wait)
        {
            nowWaitTime += Time.deltaTime;
            if (nowWaitTime >= showTime)
                BlinkEnd();
        }



        // C starts the effect and B stops it from the keyboard.
        if (Input.GetKeyDown(KeyCode.C))
        {
            BlinkStart();
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            endShow();
        }
    }


   

    /// <summary>
    /// 变色函数
    /// </summary>
    private void AlphaUp()
    {
        sprite.alpha += AlphaChangeValue;
        if (sprite.alpha >= 1)
        {
            if (spMainState == EspMainState.show)
                nowShowBlinkCount++;
            else if (spMainState == EspMainState.end)
                nowEndBlinkCount++;
            // A peak counted in show state that reaches showBlinkCount enters wait. In end state
            // nowShowBlinkCount was reset to 0, so the end count decides instead.
            if (nowShowBlinkCount == showBlinkCount)
            {
                spMainState = EspMainState.wait;
                nowWaitTime = 0;
                spSubState = EspSubState.stop;
            }
            else if (nowEndBlinkCount == endBlinkCount)
                this.initAllState();
            else
                spSubState = EspSubState.downAlpha;
        }
    }



    private void AlphaDown()
    {
        sprite.alpha -= AlphaChangeValue;
        // Each trough turns the fade around; only peaks are counted.
        if (sprite.alpha <= 0)
            spSubState = EspSubState.upAlpha;
    }

}
