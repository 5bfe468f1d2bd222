using DevelopEngine;
using UnityEngine;

/// <summary>
/// 地图事件
/// </summary>
public class MapEvent : MonoBehaviour {
    /// <summary>
    /// 射线结构
    /// </summary>
    private RaycastHit hitt = new RaycastHit();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
