using UnityEngine;

/// <summary>
/// 资源包管理器.
/// </summary>
public class AssetsBundleManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
