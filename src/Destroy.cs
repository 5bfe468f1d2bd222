using UnityEngine;

/// <summary>
/// 销毁物体
/// </summary>
public class Destroy : MonoBehaviour 
{
    public float interal = 1f;

	// Use this for initialization
	void Start () 
    {
        // The object is removed interal seconds after Start runs.
        Object.Destroy(gameObject, interal);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
