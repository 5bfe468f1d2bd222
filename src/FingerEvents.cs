using DevelopEngine;

/// <summary>
/// 手指事件
/// </summary>
public class FingerEvents : MonoSingleton<FingerEvents> {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Zoom only when a current fighter and its camera controller both exist, since the pinch can
    /// arrive before either is set.
    /// </summary>
    void OnPinch(PinchGesture gesture) {
        if (FighterManager.CurrFighter != null && FighterManager.CurrFighter.CameraCtl!=null) {
            FighterManager.CurrFighter.CameraCtl.Zoom(gesture.Delta);
        }
    }
}
