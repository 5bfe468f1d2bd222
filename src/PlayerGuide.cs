using UnityEngine;

/// <summary>
/// Minimum level for player guidance.
/// </summary>
public class PlayerGuide : MonoBehaviour 
{
	public int GuideMinLevel;
	// Use this for initialization
	public void InitGuideMinLevel () 
	{
		// A zero value from the inspector falls back to 5.
		if (GuideMinLevel == 0)
		{
			GuideMinLevel = 5;
		}
	}
}
