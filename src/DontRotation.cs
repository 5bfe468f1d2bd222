using UnityEngine;

/// <summary>
/// 禁止物体旋转
/// </summary>
public class DontRotation : MonoBehaviour
{
    private Quaternion initRotaion;

    // Use this for initialization
    void Start()
    {
        initRotaion = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        // World rotation is reset to its Start value every frame, while position can still change.
        transform.rotation = initRotaion;
    }
}
