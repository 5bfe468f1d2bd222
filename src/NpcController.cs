using UnityEngine;

/// <summary>
/// Holds an NPC grid and panel; initialization does nothing yet.
/// </summary>
public class NpcController : MonoBehaviour 
{
	private UIGrid grid_npc;
	private UIPanel panel_npc;
	
	public void InitNpcController(UIInGameNew uiInGameNew)
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
