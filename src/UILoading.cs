/*
 * Loading screen that creates a list of UI panels one per frame while advancing a slider, and
 * swaps in a new hint text every 2.5 seconds. InitLoading must run before ShowLoading, since it
 * stores the panel names and computes the slider step. After the last panel the slider is forced
 * to full and the position tween plays. 0.3 seconds later the end callback runs and the loading UI
 * unloads itself.
 */
using UnityEngine;
using System.Collections;
using DevelopEngine;
using System.Collections.Generic;
public class UILoading : UIBase {
	public UISlider slider_loading;
	public UILabel lab_notice;
	public delegate void LoadingEndCallBack();
    private float sliderStepLength;
    private List<string> loadUiNames;
    private LoadingEndCallBack loadingEndCallBack;
    private bool isShow;
    private float nowTime;
	
	public void InitLoading(List<string> loadUinames){
        loadUiNames = loadUinames;
        slider_loading.sliderValue = 0;
        slider_loading.numberOfSteps = loadUinames.Count + 1;
        // Each panel adds an equal share; e.g. 4 panels add 0.25 each.
        sliderStepLength =  1f/loadUinames.Count;
        UpdateTeachText();
	}

    public void ShowLoading(LoadingEndCallBack callBack){
        loadingEndCallBack = callBack;
        StartCoroutine(InitAll());
    }

    IEnumerator InitAll()
    {
        for (int i = 0; i < loadUiNames.Count; i++)
        {
            MonoSingleton<UIManager>.Instance.InitUIPanel(loadUiNames[i]);
            slider_loading.sliderValue += sliderStepLength;
            // Yielding once per panel spreads the panel creation over frames so the slider can
            // redraw between them.
            yield return 1;
        }
        // Setting 1 directly covers any float rounding left by the repeated additions.
        slider_loading.sliderValue = 1;
        gameObject.GetComponent<TweenPosition>().Play(true);
        Invoke("loadMainMenu", 0.3f);
    }

    private void loadMainMenu()
    {
        loadingEndCallBack.Invoke();
        unLoad();
    }

    private void UpdateTeachText(){
        lab_notice.text = MonoSingleton<GameConfig>.Instance.GetTeachText();
        isShow = true;
    }

    void Update(){
        if (isShow)
        {
            nowTime += Time.deltaTime;
            if (nowTime >= 2.5f)
            {
                // Subtracting rather than zeroing carries the overshoot; a frame that reaches 2.6
                // s leaves 0.1 s toward the next hint.
                nowTime -= 2.5f;
                lab_notice.text = MonoSingleton<GameConfig>.Instance.GetTeachText();
            }
        }
    }
	
	private void unLoad()
	{
		MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Loading");
	}
}
