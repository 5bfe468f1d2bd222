using UnityEngine;

/// <summary>
/// AI类
/// </summary>
public class Pawn : MonoBehaviour 
{
	void Start () 
	{

	}
	
	/// <summary>
	/// Unity calls this empty Update once per frame when enabled.
	/// </summary>
	void Update () 
	{
	
	}
}
