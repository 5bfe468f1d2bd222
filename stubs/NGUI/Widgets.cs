// Stand-in for NGUI 2.x widgets: UIWidget, UILabel, UISprite, UIAtlas, UIPanel, UIInput. They keep
// their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;

	public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }

	/// <summary>Size in units of the transform's scale.</summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>Rounds the scale to whole pixels and the position to whole units.</summary>
	public void MakePixelPerfect()
	{
		Transform t = transform;
		Vector3 s = t.localScale;
		t.localScale = new Vector3(Mathf.Round(s.x), Mathf.Round(s.y), 1f);
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public int lineWidth;
	public bool password;
	public Vector2 effectDistance = Vector2.one;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	/// <summary>The text as printed: one '*' per character when it is a password.</summary>
	public string processedText { get { return password ? new string('*', mText.Length) : mText; } }

	/// <summary>
	/// Printed size in units of the font size (the transform's x scale): x is the widest line,
	/// y the line count after wrapping at lineWidth pixels. ASCII glyphs count half a unit, others one.
	/// </summary>
	public override Vector2 relativeSize
	{
		get
		{
			float limit = lineWidth > 0 ? lineWidth / Mathf.Max(transform.localScale.x, 1f) : float.MaxValue;
			float width = 0f, line = 0f;
			int lines = 1;
			foreach (char ch in processedText)
			{
				float w = ch < 128 ? 0.5f : 1f;
				if (ch == '\n' || (line > 0f && line + w > limit)) { ++lines; line = 0f; }
				if (ch != '\n') line += w;
				width = Mathf.Max(width, line);
			}
			return new Vector2(width, lines);
		}
	}
}

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite { public string name; }

	public List<Sprite> spriteList = new List<Sprite>();
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public float fillAmount = 1f;
}

public class UIPanel : MonoBehaviour
{
	/// <summary>Clip centre (x, y) and size (z, w).</summary>
	public Vector4 clipRange;
}

/// <summary>
/// Text entry bound to a label. The label's starting text and colour are the default shown while
/// the input is empty and not selected; a selected input shows its text in activeColor.
/// </summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool isPassword;
	public Color activeColor = Color.white;

	string mText = "", mDefaultText = "";
	Color mDefaultColor = Color.white;
	bool mDoInit = true, mSelected;

	void Init()
	{
		if (!mDoInit) return;
		mDoInit = false;
		if (label != null) { mDefaultText = label.text; mDefaultColor = label.color; }
	}

	public string text { get { Init(); return mText; } set { Init(); mText = value ?? ""; UpdateLabel(); } }

	public bool selected { get { return mSelected; } set { Init(); mSelected = value; UpdateLabel(); } }

	public void SetLabelPassword(bool on) { isPassword = on; UpdateLabel(); }

	void OnSelect(bool isSelected) { if (enabled) selected = isSelected; }

	void UpdateLabel()
	{
		if (label == null) return;
		bool empty = mText.Length == 0 && !mSelected;
		label.text = empty ? mDefaultText : mText;
		label.password = isPassword && !empty;
		label.color = empty ? mDefaultColor : mSelected ? activeColor : label.color;
	}
}
