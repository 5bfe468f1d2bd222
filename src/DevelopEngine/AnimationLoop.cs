using UnityEngine;

namespace DevelopEngine
{
    /// <summary>
    /// 动画循环播放
    /// </summary>
    public class AnimationLoop : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            Debug.Log("animation2");
            // This needs an Animation component with a default clip. The clip's wrap mode is set
            // before playing so that it repeats.
            animation.clip.wrapMode = WrapMode.Loop;
            animation.Play();
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
