using UnityEngine;

public class NpcBuildingAnimation : MonoBehaviour 
{
	private Spin spin;
	
	public virtual void StartAnimation(Vector3 rotateVelocity) 
	{
		// Looks up the Spin child each call; with none, nothing turns.
		spin = this.gameObject.GetComponentInChildren<Spin>();
		if(null != spin)
		{
			// Value is turns per second on each axis.
			spin.rotationsPerSecond = rotateVelocity;
		}
	}
	
	public virtual void StopAnimation()
	{
		if(null != spin)
		{
			spin.rotationsPerSecond = Vector3.zero;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
