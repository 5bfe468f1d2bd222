using UnityEngine;

/// <summary>
/// Floating combat number shown over a pet.
/// </summary>
public class DynamicTex : MonoBehaviour
{
	public void SetText(Vector3 pos, string text, Color color) { throw new System.NotImplementedException(); }
}
