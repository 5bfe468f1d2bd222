using UnityEngine;

/// <summary>
/// The local player's pet panel, with no behavior of its own.
/// </summary>
public class PetMine : PetInGame
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
