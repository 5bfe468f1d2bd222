using UnityEngine;
using DevelopEngine;
using System.Security.Cryptography;

public class UIBackGround : UIBase
{
    public UILabel version;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The version label is refreshed every time the background is shown.
    /// </summary>
    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);

        if (isVisible == true)
        {
            // 刷新版本
            version.text = MonoSingleton<GameConfig>.Instance.version;
        }
    }
}
