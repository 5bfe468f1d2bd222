// Stand-in for NGUI 2.x layout: UIGrid, UITable (reposition their children) and SpringPanel
// (springs a clipped panel to a target position).
using System.Collections.Generic;
using UnityEngine;

static class LayoutChildren
{
	/// <summary>The children in order (by name when sorted), inactive ones left out when hideInactive.</summary>
	internal static List<Transform> Get(Transform parent, bool sorted, bool hideInactive)
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < parent.childCount; ++i)
		{
			Transform t = parent.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.Compare(a.name, b.name, System.StringComparison.Ordinal));
		return list;
	}
}

/// <summary>Places the children on cells of cellWidth x cellHeight, maxPerLine to a line (0: one line).</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	public bool sorted;
	public bool hideInactive = true;

	bool mStarted;

	void Start() { mStarted = true; Reposition(); }

	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public void Reposition()
	{
		if (!mStarted) { repositionNow = true; return; }
		int x = 0, y = 0;
		foreach (Transform t in LayoutChildren.Get(transform, sorted, hideInactive))
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

/// <summary>
/// Places the children by the bounds of their widgets, edge to edge with padding around each,
/// columns to a row (0: one row), rows going down (or up).
/// </summary>
public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	public int columns;
	public Direction direction = Direction.Down;
	public Vector2 padding = Vector2.zero;
	public bool sorted;
	public bool hideInactive = true;
	public bool repositionNow;

	bool mStarted;

	void Start() { mStarted = true; Reposition(); }

	void LateUpdate() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public void Reposition()
	{
		if (!mStarted) { repositionNow = true; return; }
		float x = 0f, y = 0f, rowHeight = 0f;
		int col = 0;
		foreach (Transform t in LayoutChildren.Get(transform, sorted, hideInactive))
		{
			Vector3 min, max;
			NGUIMath.WidgetBounds(t, out min, out max);
			min = Vector3.Scale(min, t.localScale);
			max = Vector3.Scale(max, t.localScale);
			float py = direction == Direction.Down ? -y - max.y - padding.y : y - min.y + padding.y;
			t.localPosition = new Vector3(x - min.x + padding.x, py, t.localPosition.z);
			x += max.x - min.x + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, max.y - min.y + padding.y * 2f);
			if (++col >= columns && columns > 0) { col = 0; x = 0f; y += rowHeight; rowHeight = 0f; }
		}
	}
}

/// <summary>Moves the panel toward target by a spring of the given strength, shifting its clip range back by the same amount.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	float mThreshold;

	void Update()
	{
		Transform t = transform;
		if (mThreshold == 0f) mThreshold = (target - t.localPosition).magnitude * 0.005f;
		int ms = Mathf.RoundToInt(Mathf.Min(Time.deltaTime, 1f) * 1000f);
		Vector3 before = t.localPosition;
		t.localPosition = Vector3.Lerp(before, target, 1f - Mathf.Pow(1f - 0.001f * strength, ms));
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			cr.x -= t.localPosition.x - before.x;
			cr.y -= t.localPosition.y - before.y;
			panel.clipRange = cr;
		}
		if (mThreshold >= (t.localPosition - target).magnitude) enabled = false;
	}
}
