using UnityEngine;
using DevelopEngine;

/// <summary>
/// Change scale while a finger (or the mouse) hovers over the object.
/// 介绍：这个简单的脚本将在鼠标（触摸屏手指）悬停在物体上时改变大小，离开时恢复原大小。
/// </summary>

public class TBHoverChangeScale : MonoBehaviour 
{
	public float hoverScaleFactor = 1.5f;
	/// <summary>
	/// Hover scaling is always based on the scale recorded at Start, so repeated Enter events never
	/// compound.
	/// </summary>
	private Vector3 originalScale = Vector3.one;

	void Start ()  {
		// Record the original scale since we modify it.
		originalScale = transform.localScale;
	}
	
	void OnFingerHover (FingerHoverEvent e) {
		// Any phase other than Enter restores the scale. For example, a factor of 1.5 on a scale
		// of (2,2,2) gives (3,3,3).
		if (e.Phase == FingerHoverPhase.Enter)
			transform.localScale = hoverScaleFactor * originalScale;
		else
			transform.localScale = originalScale;
		
	}
}
