using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源包加载器
/// </summary>
public class AssetBundleLoader : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        WWW www = new WWW("file://" + Application.streamingAssetsPath + "/Build/Scence/changjing_05_xue.uinty3d");
        // The scene can only be loaded once the download has finished.
        yield return www;

        // Reading assetBundle loads the bundle, which lets the scene name below be found.
        AssetBundle bundle = www.assetBundle;

        Application.LoadLevelAsync("changjing_05_xue");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
