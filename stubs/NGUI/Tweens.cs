// Stand-in for NGUI 2.x tweens: UITweener with TweenPosition, TweenScale, TweenAlpha. A tween runs
// its factor 0..1 over duration (Time.deltaTime each Update), eased by method, and applies from..to.
using UnityEngine;

/// <summary>
/// Tweens here always run on scaled game time (Time.time for the delay, Time.deltaTime for each
/// step), so a Time.timeScale of zero freezes them, unlike NGUI's UITweener, whose ignoreTimeScale
/// is on by default and advances on real time.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float mAmountPerDelta = 1f, mFactor, mStartTime;
	bool mStarted;

	float amountPerDelta { get { return Mathf.Abs(duration > 0f ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta); } }

	void Update()
	{
		if (!mStarted) { mStarted = true; mStartTime = Time.time + delay; }
		if (Time.time < mStartTime) return;
		mAmountPerDelta = amountPerDelta;
		mFactor += mAmountPerDelta * Time.deltaTime;
		if (style == Style.Loop) { if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor); }
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mAmountPerDelta = -mAmountPerDelta; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mAmountPerDelta = -mAmountPerDelta; }
		}
		if (style == Style.Once && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			if ((mFactor == 1f && mAmountPerDelta > 0f) || (mFactor == 0f && mAmountPerDelta < 0f)) enabled = false;
		}
		else Sample(mFactor);
	}

	void Sample(float factor)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn) val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		else if (method == Method.EaseOut) val = Mathf.Sin(0.5f * Mathf.PI * val);
		else if (method == Method.EaseInOut) val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);

	/// <summary>Runs toward to (forward) or back toward from.</summary>
	public void Play(bool forward)
	{
		mAmountPerDelta = forward ? 1f : -1f;
		mAmountPerDelta = amountPerDelta;
		enabled = true;
	}

	/// <summary>Back to the start of the current direction, applied at once.</summary>
	public void Reset()
	{
		mStarted = false;
		mFactor = mAmountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor);
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = 1f;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}

	/// <summary>A tween begun with no duration jumps to its end at once.</summary>
	protected void EndIfInstant() { if (duration <= 0f) { Sample(1f); enabled = false; } }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate(float f) { transform.localPosition = from * (1f - f) + to * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		comp.EndIfInstant();
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate(float f) { transform.localScale = from * (1f - f) + to * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		comp.EndIfInstant();
		return comp;
	}
}

/// <summary>Fades the first widget on the object or under it.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void OnUpdate(float f)
	{
		UIWidget w = GetComponentInChildren<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, f);
	}
}
