/*
 * Steps a group of sprite cyclers together. Every inter seconds the manager calls Play on each
 * listed UISprteExtend, which advances its own index and puts the next name on its UISprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISpriteExtendManager : MonoBehaviour {

    public List<UISprteExtend> m_sprtes = new List<UISprteExtend>();
    public float inter = 1f;
    float changeTime;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        changeTime += Time.deltaTime;
        if (changeTime >= inter)
        {
            foreach (UISprteExtend sprite in m_sprtes)
            {
                sprite.Play();
            }
            changeTime = 0;
        }
	}
}

public class UISprteExtend : MonoBehaviour
{
    UISprite m_sprite;

    public List<string> SpriteNames = new List<string>();
    int m_currIndex;

    public void Play()
    {
        if (SpriteNames.Count == 0)
        {
            return;
        }

        // The index advances before it is used, so the first Play shows SpriteNames[1]. With three
        // names the order runs 1, 2, 0, 1.
        m_currIndex++;

        if (m_currIndex >= SpriteNames.Count)
        {
            m_currIndex = 0;
        }

        // Without a UISprite on this object the index still advances, but nothing is shown.
        if (m_sprite!=null)
        {
            m_sprite.spriteName = SpriteNames[m_currIndex];
        }
    }

    void Awake()
    {
        m_sprite = this.GetComponent<UISprite>();
    }


	// Use this for initialization
	void Start () 
    {
       
	}
	
	// Update is called once per frame
	void Update () 
    {
       
	}
}
