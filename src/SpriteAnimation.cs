/*
 * Flips a UISprite through the atlas sprites whose names start with Prefix, or through all of them
 * when Prefix is empty, in sorted order, looping forever. The first sprite of each loop waits
 * FirstInterval longer; with the defaults it shows after 0.9 seconds and each later one after 0.4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpriteAnimation : MonoBehaviour
{
    [HideInInspector]
    public List<string> Sprites = new List<string>();
    public string Prefix = string.Empty;
    public float Interval = 0.4f;
    public float FirstInterval = 0.5f;

    private bool isRun = true;
    private float compareTime = 0;
    private float changeTime = 0;
    private int currIndex = 0;

    private UISprite sprite;

    void Start()
    {
        changeTime = 0;
        currIndex = 0;
        RebuildSpriteList();
    }
    void Update()
    {
        if (isRun)
        {
            if (currIndex >= Sprites.Count)
            {
                currIndex = 0;
            }
            if (currIndex == 0)
            {
                compareTime = Interval + FirstInterval;
            }
            else
            {
                compareTime = Interval;
            }
            changeTime += Time.deltaTime;
            if (changeTime >= compareTime)
            {
                // The index advances after the assignment and wraps to 0 on the next frame once it
                // passes the last sprite.
                sprite.spriteName = Sprites[currIndex++];
                sprite.MakePixelPerfect();
                changeTime = 0;
            }
        }
       
    }
    private void RebuildSpriteList()
    {
        if (sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }
        Sprites.Clear();
        if (sprite != null && sprite.atlas != null)
        {
            var list = sprite.atlas.spriteList;
            for (int i = 0, imax = list.Count; i < imax; ++i)
            {
                var sp = list[i];
                if (string.IsNullOrEmpty(Prefix) || sp.name.StartsWith(Prefix))
                    Sprites.Add(sp.name);
            }
            // Names sort as strings, so frame10 comes before frame2.
            Sprites.Sort();
        }
        else
        {
            // Without a UISprite or an atlas there is nothing to show, so Update does nothing.
            isRun = false;
        }
    }
}
