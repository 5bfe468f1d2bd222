using UnityEngine;

/// <summary>
/// Empty base with hooks for subclasses to override.
/// </summary>
public class NpcAnimationBase : MonoBehaviour 
{
	public virtual void StartAnimation() {}
	
	public virtual void StopAnimation() {}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
