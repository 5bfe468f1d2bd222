using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 跳转场景物体不销毁.
    /// </summary>
    public class DontDestory : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            // The object and its children stay alive when a new scene loads.
            Object.DontDestroyOnLoad(gameObject);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
