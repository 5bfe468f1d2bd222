/*
 * A shared modal dialog with several layouts: a plain message with one, two or no buttons, a
 * message with a gold or diamond price, and a countdown message with or without buttons. Each Show
 * method activates one of three content boxes, sets button texts and callbacks, and shows the UI
 * through UIManager. Countdown variants start a timer in real time; Update shows the remaining
 * seconds, and at zero it unloads the box and runs the end callback. Button handlers stop any
 * countdown, unload the box and run their own callback once.
 */
using UnityEngine;
using DevelopEngine;

public class UIMessageBox : UIBase 
{
    public enum EPriceType
    {
        gold,
        diamond
    }
	public MessageBoxBtn btn_left;
	public MessageBoxBtn btn_middle;
	public MessageBoxBtn btn_right;
    public UILabel lab_message;
    public UILabel lab_messageBoxSecond;
    public UILabel lab_second;
    public UILabel lab_messagePrice;
    public UILabel lab_price;
    public UISprite sp_price;
	
    public delegate void DelegeCallBack();
    protected DelegeCallBack callBackLeft;
    protected DelegeCallBack callBackMiddle;
    protected DelegeCallBack callBackRight;
    protected DelegeCallBack callBackAccountEnd;

    public GameObject obj_secondBox;
    public GameObject obj_normalBox;
    public GameObject obj_priceBox;

    private string spName_gold = "dating_jinbi";
    private string spName_diamond = "dating_zuanshi";
    /// <summary>
    /// isStartCount gates Update. nowTime holds the elapsed seconds, countSecond the total and
    /// lastRealTime the realtimeSinceStartup of the previous frame.
    /// </summary>
    private bool isStartCount;
    private float nowTime;
    private int countSecond;

    private float lastRealTime;

    public void ShowMessageBox(string title, string message, string middleBtnText, DelegeCallBack middleCallback)
    {
        obj_priceBox.SetActive(false);
        obj_secondBox.SetActive(false);
        obj_normalBox.SetActive(true);
        btn_middle.setText(middleBtnText);
        callBackMiddle = middleCallback;
        lab_message.text = message;
        btn_middle.gameObject.SetActive(true);
        btn_left.gameObject.SetActive(false);
        btn_right.gameObject.SetActive(false);
        MonoSingleton<UIManager>.Instance.ShowUI<UIMessageBox>("UI_MessageBox");
        // Stops any countdown still running from an earlier layout, so Update will not unload this
        // box or fire its end callback.
        isStartCount = false;
    }

    public void ShowMessageBox(string title, string message, string leftBtnText, DelegeCallBack leftCallback,
    string rightBtnText, DelegeCallBack rightCallback)
    {
        obj_priceBox.SetActive(false);
        obj_secondBox.SetActive(false);
        obj_normalBox.SetActive(true);
        btn_left.setText(leftBtnText);
        btn_right.setText(rightBtnText);
        callBackLeft = leftCallback;
        callBackRight = rightCallback;
        lab_message.text = message;
        btn_middle.gameObject.SetActive(false);
        btn_left.gameObject.SetActive(true);
        btn_right.gameObject.SetActive(true);
        MonoSingleton<UIManager>.Instance.ShowUI<UIMessageBox>("UI_MessageBox");
        isStartCount = false;
    }

    public void ShowMessageBoxWithPrice(string message, EPriceType priceType, float price,
         string leftBtnText, DelegeCallBack leftCallBack, string rightBtnText, DelegeCallBack rightCallBack)
    {
        obj_priceBox.SetActive(true);
        obj_secondBox.SetActive(false);
        obj_normalBox.SetActive(false);
        // The price type only picks the currency icon sprite; the amount is printed with default
        // float formatting.
        switch (priceType)
        {
            case EPriceType.gold:
                sp_price.spriteName = spName_gold;
                break;
            case EPriceType.diamond:
                sp_price.spriteName = spName_diamond;
                break;
        }
        lab_price.text = price.ToString();
        lab_messagePrice.text = message;
        btn_left.setText(leftBtnText);
        btn_right.setText(rightBtnText);
        callBackLeft = leftCallBack;
        callBackRight = rightCallBack;
        btn_middle.gameObject.SetActive(false);
        btn_left.gameObject.SetActive(true);
        btn_right.gameObject.SetActive(true);
        MonoSingleton<UIManager>.Instance.ShowUI<UIMessageBox>("UI_MessageBox");
        isStartCount = false;
    }

    public void ShowMessageWithAccount(string message, int second, DelegeCallBack callBackAccountEnd, string leftBtnText,
                                       DelegeCallBack leftCallback, string rightBtnText, DelegeCallBack rightCallback)
    {
        obj_priceBox.SetActive(false);
        obj_secondBox.SetActive(true);
        obj_normalBox.SetActive(false);
        btn_left.setText(leftBtnText);
        btn_right.setText(rightBtnText);
        callBackLeft = leftCallback;
        callBackRight = rightCallback;
        // Stored separately from the button callbacks because Update, not a click, runs it when
        // time runs out.
        this.callBackAccountEnd = callBackAccountEnd;
        StartSecondLab(second);
        lab_messageBoxSecond.text = message;
        btn_middle.gameObject.SetActive(false);
        btn_left.gameObject.SetActive(true);
        btn_right.gameObject.SetActive(true);
        MonoSingleton<UIManager>.Instance.ShowUI<UIMessageBox>("UI_MessageBox");
    }

    public void ShowMessageWithoutBtn(string title, string message)
    {
        obj_priceBox.SetActive(false);
        obj_secondBox.SetActive(false);
        obj_normalBox.SetActive(true);
        lab_message.text = message;
        btn_middle.gameObject.SetActive(false);
        btn_left.gameObject.SetActive(false);
        btn_right.gameObject.SetActive(false);
        MonoSingleton<UIManager>.Instance.ShowUI<UIMessageBox>("UI_MessageBox");
        isStartCount = false;
    }

    public void ShowMessageWithoutBtn(string message, int second, DelegeCallBack callBackAccountEnd)
    {
        obj_priceBox.SetActive(false);
        obj_secondBox.SetActive(true);
        obj_normalBox.SetActive(false);
        btn_left.enabled = false;
        btn_right.enabled = false;
        this.callBackAccountEnd = callBackAccountEnd;
        StartSecondLab(second);
        lab_messageBoxSecond.text = message;
        btn_middle.gameObject.SetActive(false);
        btn_left.gameObject.SetActive(false);
        btn_right.gameObject.SetActive(false);
        MonoSingleton<UIManager>.Instance.ShowUI<UIMessageBox>("UI_MessageBox");
    }

    private void StartSecondLab(int second)
    {
        lab_second.text = second.ToString();
        countSecond = second;
        nowTime = 0;
        isStartCount = true;
        // realtimeSinceStartup is not scaled by Time.timeScale, so the countdown keeps running
        // while the game is paused; recording it here makes the first Update measure from this
        // moment.
        lastRealTime = Time.realtimeSinceStartup;
    }

    private void EndSecondLab()
    {
        isStartCount = false;
        nowTime = 0;
        countSecond = 0;
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
    }

    void Update()
    {
        if (isStartCount)
        {
            // Adds the real time passed since the previous frame, then moves the reference point
            // forward.
            nowTime += Time.realtimeSinceStartup - lastRealTime;
            lastRealTime = Time.realtimeSinceStartup;
            if (nowTime < countSecond)
            {
                // The shown number rounds up: with 5 s total and 0.3 s elapsed it is (int)4.7 + 1
                // = 5. At 4.9 s it shows 1, and at 5 s the countdown ends.
                lab_second.text = ((int)(countSecond - nowTime) + 1).ToString();
            }
            else
            {
                // The box is unloaded first and then the end callback runs, so that callback can
                // open another dialog.
                EndSecondLab();
                if (callBackAccountEnd != null)
                {
                    callBackAccountEnd();
                }
            }
        }
    }
	
	void OnLeft(){
        // Stopping the countdown first keeps its end callback from firing after a button choice.
        isStartCount = false;
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
        // The callback is copied and cleared before it is invoked, so a repeated click cannot run
        // it twice. A callback that reopens this box with new callbacks is also not wiped
        // afterwards.
        DelegeCallBack callBack = callBackLeft;
        callBackLeft = null;
        if (callBack != null)
        {
            callBack.Invoke();
        }
	}
	
	
	void OnRight(){
        isStartCount = false;
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
        DelegeCallBack callBack = callBackRight;
        callBackRight = null;
        if (callBack != null)
        {
            callBack.Invoke();
        }
	}
	
	void OnMiddle(){
        isStartCount = false;
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
        DelegeCallBack callBack = callBackMiddle;
        callBackMiddle = null;
        if (callBack != null)
        {
            callBack.Invoke();
        }
	}
}
