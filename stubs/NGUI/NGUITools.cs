// Stand-in for NGUI 2.x: NGUITools, NGUIMath and the touch dispatch of UICamera (as UITouch).
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>Instantiates the prefab under the parent with a reset local transform and the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>The first camera whose culling mask includes the layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
			if ((cam.cullingMask & mask) != 0) return cam;
		return null;
	}

	/// <summary>Integer random number with both bounds included.</summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	/// <summary>Plays the clip once through the scene's AudioListener.</summary>
	public static void PlaySound(AudioClip clip, float volume)
	{
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return;
		AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
		if (listener == null || !listener.enabled || !listener.gameObject.activeInHierarchy) return;
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(clip, volume);
	}
}

public static class NGUIMath
{
	/// <summary>Direct3D on Windows samples at half-pixel offsets; everywhere else the position is kept.</summary>
	public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale)
	{
		RuntimePlatform p = Application.platform;
		if (p == RuntimePlatform.WindowsPlayer || p == RuntimePlatform.WindowsEditor)
		{
			if (Mathf.RoundToInt(scale.x) == (Mathf.RoundToInt(scale.x * 0.5f) * 2)) pos.x = pos.x - 0.5f;
			if (Mathf.RoundToInt(scale.y) == (Mathf.RoundToInt(scale.y * 0.5f) * 2)) pos.y = pos.y + 0.5f;
		}
		return pos;
	}

	/// <summary>Bounds of the active widgets under child, in child's local space.</summary>
	internal static void WidgetBounds(Transform child, out Vector3 min, out Vector3 max)
	{
		min = new Vector3(float.MaxValue, float.MaxValue, 0f);
		max = new Vector3(float.MinValue, float.MinValue, 0f);
		foreach (UIWidget w in child.GetComponentsInChildren<UIWidget>())
		{
			Vector2 size = w.relativeSize;
			int pv = (int)w.pivot;
			float px = (pv % 3) * 0.5f, py = (pv / 3) * 0.5f;
			for (int c = 0; c < 4; ++c)
			{
				Vector3 p = new Vector3(((c & 1) - px) * size.x, (py - (c >> 1)) * size.y, 0f);
				for (Transform t = w.transform; t != child && t != null; t = t.parent)
					p = t.localRotation * Vector3.Scale(p, t.localScale) + t.localPosition;
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
		}
		if (min.x > max.x) min = max = Vector3.zero;
	}
}

/// <summary>
/// What UICamera sends to a touched object: OnPress(true) (and OnSelect to the newly pressed
/// object), OnDrag while it moves, OnPress(false), then OnClick and, within 0.25 s of the last
/// click on the same object, OnDoubleClick. Only active objects receive events, and a touch
/// reaches only what UICamera's raycast hits: an active object with an enabled collider.
/// </summary>
public static class UITouch
{
	public static GameObject selectedObject;
	static GameObject mLastClick;
	static float mLastClickTime;

	static void Notify(GameObject go, string func, object arg)
	{
		if (go != null && go.activeInHierarchy) go.SendMessage(func, arg, SendMessageOptions.DontRequireReceiver);
	}

	public static bool Hits(GameObject go)
	{
		Collider c = go != null ? go.GetComponent<Collider>() : null;
		return c != null && c.enabled && go.activeInHierarchy;
	}

	public static void Press(GameObject go, bool pressed)
	{
		if (pressed && !Hits(go)) return;
		Notify(go, "OnPress", pressed);
		if (pressed && selectedObject != go)
		{
			Notify(selectedObject, "OnSelect", false);
			selectedObject = go;
			Notify(go, "OnSelect", true);
		}
	}

	public static void Drag(GameObject go, Vector2 delta) { Notify(go, "OnDrag", delta); }

	public static void Click(GameObject go)
	{
		if (!Hits(go)) return;
		Press(go, true);
		Press(go, false);
		Notify(go, "OnClick", null);
		float time = Time.realtimeSinceStartup;
		if (mLastClick == go && time - mLastClickTime < 0.25f) Notify(go, "OnDoubleClick", null);
		mLastClick = go;
		mLastClickTime = time;
	}
}
