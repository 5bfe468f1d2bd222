/*
 * Sets up a spawned name label by pointing its Billboard at the target and filling the UILabel's
 * text and color. It needs a Billboard on this object.
 */
using UnityEngine;

public class HeadName : MonoBehaviour
{
    public UILabel lab_name;

    /// <summary>
    /// 设置头顶信息
    /// </summary>
    public void SetHeadName(Transform target, string name, Color color)
    {
        GetComponent<Billboard>().target = target;
        lab_name.text = name;
        lab_name.color = color;
    }

	void Start () 
    {
	
	}

	void Update () 
    {
	
	}
}
