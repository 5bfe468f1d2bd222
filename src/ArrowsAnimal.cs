using System;
using System.Collections.Generic;
using UnityEngine;

public class ArrowsAnimal : MonoBehaviour
{
    int m_currIndex;

    public List<GameObject> Arrows = new List<GameObject>();
    public float interval =0.5f;
    bool m_isRun; 
    float m_changeTime;

	// Use this for initialization
	void Start () 
    {
        // The result includes this GameObject's own transform and leaves out inactive children.
        // Every child found is hidden and added after any arrows set in the Inspector.
        Transform[] items = transform.GetComponentsInChildren<Transform>();
        foreach(Transform item in items)
        {
            if (item == transform) continue;
            item.gameObject.SetActive(false);
            Arrows.Add(item.gameObject);
        }

        if (Arrows.Count>0)
        {
            Arrows[0].SetActive(true);
            m_isRun = true;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_isRun)
        {
            m_changeTime += Time.deltaTime;

            if (m_changeTime>=interval)
            {
                m_changeTime = 0;
                // Arrows light up cumulatively and then restart together. With 3 arrows and 0.5 s:
                // arrow 0 first, then 0 and 1 at 0.5 s, all three at 1.0 s, and back to only arrow
                // 0 at 1.5 s.
                m_currIndex++;

                if (m_currIndex>=Arrows.Count)
                {
                    m_currIndex = 0;
                    for (int i=0;i<Arrows.Count;i++)
                    {
                        if (i!=m_currIndex)
                        {
                            Arrows[i].SetActive(false);
                        }
                    }
                }

                Arrows[m_currIndex].SetActive(true);
            }
        }
	}
}
