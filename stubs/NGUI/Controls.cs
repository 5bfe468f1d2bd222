// Stand-in for NGUI 2.x controls: UIButtonMessage, UIButtonColor, UIButton, UIButtonScale,
// UIButtonOffset, UIButtonSound, UICheckbox, UISlider, UIScrollBar, UIPopupList. They react to the
// messages UITouch sends (OnPress, OnClick, OnDoubleClick) as NGUI's do.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Forwards a touch event as SendMessage(functionName, gameObject) to target (or this object).</summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		if (!includeChildren) { target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver); return; }
		foreach (Transform t in target.GetComponentsInChildren<Transform>())
			t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>Tints the tweenTarget's widget with pressed while held and restores its colour on release.</summary>
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color(0.6f, 1f, 0.2f, 1f);
	public Color pressed = Color.grey;

	UIWidget mWidget;
	Color mColor;
	bool mStarted;

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget == null) tweenTarget = gameObject;
			mWidget = tweenTarget.GetComponent<UIWidget>();
			if (mWidget != null) mColor = mWidget.color;
		}
		if (mWidget != null) mWidget.color = isPressed ? pressed : mColor;
	}
}

public class UIButton : UIButtonColor
{
	public void SetHoverColor(float r, float g, float b, float a) { hover = new Color(r, g, b, a); }
	public void SetPressedColor(float r, float g, float b, float a) { pressed = new Color(r, g, b, a); }
}

/// <summary>Scales tweenTarget by pressed while held, back to its own scale on release.</summary>
public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted;

	public void SetHover(Vector3 scale) { hover = scale; }
	public void SetPressed(Vector3 scale) { pressed = scale; }

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted) { mStarted = true; if (tweenTarget == null) tweenTarget = transform; mScale = tweenTarget.localScale; }
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
	}
}

/// <summary>Moves tweenTarget by pressed while held, back to its own position on release.</summary>
public class UIButtonOffset : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 pressed = new Vector3(2f, -2f, 0f);
	public float duration = 0.2f;

	Vector3 mPos;
	bool mStarted;

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted) { mStarted = true; if (tweenTarget == null) tweenTarget = transform; mPos = tweenTarget.localPosition; }
		TweenPosition.Begin(tweenTarget.gameObject, duration, isPressed ? mPos + pressed : mPos).method = UITweener.Method.EaseInOut;
	}
}

public class UIButtonSound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }
	/// <summary>Which of the game's button sounds SoundManager puts into audioClip.</summary>
	public enum EBtnSoundType { normal, buy, equipUP, equipDown }

	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	public float volume = 1f;
	public EBtnSoundType buttonSoundType;

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) NGUITools.PlaySound(audioClip, volume);
	}

	void OnClick() { if (enabled && trigger == Trigger.OnClick) NGUITools.PlaySound(audioClip, volume); }
}

/// <summary>
/// A click toggles it. Checkboxes sharing a radioButtonRoot form a group: checking one unchecks
/// the others, and a checked one cannot be unchecked unless optionCanBeNone. After Start every
/// change sends eventReceiver.functionName(bool). checkSprite is visible (alpha 1) when checked.
/// </summary>
public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";

	bool mChecked = true, mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set { if (radioButtonRoot == null || value || optionCanBeNone || !mStarted) Set(value); }
	}

	void Awake() { if (checkSprite != null) checkSprite.alpha = startsChecked ? 1f : 0f; }

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }

	void Set(bool state)
	{
		if (!mStarted)
		{
			mChecked = startsChecked = state;
			if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mChecked == state) return;
		if (radioButtonRoot != null && state)
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
		mChecked = state;
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// Value 0..1, snapped to numberOfSteps when that is above 1. The foreground is scaled to the value
/// along the direction; a change sends eventReceiver.functionName(float). A press sets the value
/// from where the finger is (the first touch, else the mouse) along the full foreground, seen
/// through the camera of the slider's layer (an orthographic UI camera).
/// </summary>
public class UISlider : MonoBehaviour
{
	public enum Direction { Horizontal, Vertical }

	public Transform foreground;
	public Direction direction = Direction.Horizontal;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public int numberOfSteps;
	[SerializeField] float rawValue = 1f;

	Vector3 mSize;
	bool mInitDone;

	public float sliderValue
	{
		get { return numberOfSteps > 1 ? Mathf.Round(rawValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : rawValue; }
		set { Set(value, false); }
	}

	void Start() { Set(rawValue, true); }

	void OnPress(bool isPressed) { if (enabled && isPressed) UpdateDrag(); }

	void UpdateDrag()
	{
		Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
		if (cam == null || foreground == null) return;
		Vector3 world = cam.ScreenToWorldPoint(Input.touchCount > 0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition);
		if (!mInitDone) { mInitDone = true; mSize = foreground.localScale; }
		Vector3 dir = transform.InverseTransformPoint(world) - foreground.localPosition;
		Set(direction == Direction.Horizontal ? dir.x / mSize.x : dir.y / mSize.y, false);
	}

	void Set(float input, bool force)
	{
		if (!mInitDone) { mInitDone = true; if (foreground != null) mSize = foreground.localScale; }
		float val = Mathf.Clamp01(input);
		if (val < 0.001f) val = 0f;
		float prev = sliderValue;
		rawValue = val;
		float next = sliderValue;
		if (!force && prev == next) return;
		if (foreground != null)
			foreground.localScale = direction == Direction.Horizontal ? new Vector3(mSize.x * next, mSize.y, mSize.z) : new Vector3(mSize.x, mSize.y * next, mSize.z);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, next, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mScroll;

	public float scrollValue { get { return mScroll; } set { mScroll = Mathf.Clamp01(value); } }
}

/// <summary>A choice among items; setting selection shows it on textLabel and sends eventReceiver.functionName(string).</summary>
public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public UILabel textLabel;
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	[SerializeField] string mSelectedItem;

	public string selection
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (textLabel != null) textLabel.text = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Start()
	{
		if (textLabel == null) return;
		if (string.IsNullOrEmpty(mSelectedItem)) { if (items.Count > 0) selection = items[0]; }
		else { string s = mSelectedItem; mSelectedItem = null; selection = s; }
	}
}
