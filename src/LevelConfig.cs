using UnityEngine;

/// <summary>
/// Marks one NPC for export; its child transforms are the NPC's spots, read by GetBuildingInfo.
/// </summary>
public class LevelConfig : MonoBehaviour
{
    /// <summary>
    /// NPCID
    /// </summary>
    public int Id = 0;

    /// <summary>
    /// 方向
    /// </summary>
    [HideInInspector]
    public float rotationY;

    /// <summary>
    /// NPC坐标
    /// </summary>
    [HideInInspector]
    public Vector3 position = Vector3.zero;
	// Use this for initialization



    
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
