using UnityEngine;

/// <summary>
/// Floating combat number shown over a pet. GameTextManager instantiates the prefab and calls
/// SetText; the number then rises and fades for LifeTime seconds and destroys itself.
/// </summary>
public class DynamicTex : MonoBehaviour
{
	public UILabel lab_text;

	/// <summary>World units a second the number rises.</summary>
	public float RiseSpeed = 2f;

	/// <summary>Seconds from SetText until the number is gone.</summary>
	public float LifeTime = 1f;

	private float m_time;

	public void SetText(Vector3 pos, string text, Color color)
	{
		transform.position = pos;
		lab_text.text = text;
		lab_text.color = color;
		m_time = 0f;
	}

	void Update()
	{
		m_time += Time.deltaTime;
		transform.Translate(new Vector3(0, RiseSpeed * Time.deltaTime, 0), Space.World);

		// Fully visible for the first half, then fades out linearly over the second half.
		float half = LifeTime * 0.5f;
		if (m_time > half)
		{
			lab_text.alpha = Mathf.Clamp01(1f - (m_time - half) / half);
		}

		if (m_time >= LifeTime)
		{
			Destroy(gameObject);
		}
	}
}
