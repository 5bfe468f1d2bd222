/*
 * Cycles the renderer's main texture through a list, moving to the next texture each time Internal
 * seconds pass and wrapping back to the first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaterialTextureAnimal : MonoBehaviour
{
    protected bool m_start;
    protected Material m_material;
    public List<Texture2D> m_textures = new List<Texture2D>();
    public float Internal=1.0f;
    protected float m_changeTime;
    protected int m_index;
	// Use this for initialization
	void Start () 
    {
        // Reading Renderer.material gives this renderer its own material instance, so swapping
        // textures does not change other objects that share the material.
        m_material = this.gameObject.GetComponent<Renderer>().material;
        m_changeTime = 0;
        m_index = 0;

        // With an empty list m_start stays false, so Update never indexes the list.
        if (m_textures.Count!=0)
        {
            m_material.mainTexture = m_textures[m_index];
            m_start = true;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_start)
        {
            m_changeTime += Time.deltaTime;

            if (m_changeTime>=Internal)
            {
                m_index++;
                if (m_index==m_textures.Count)
                {
                    m_index = 0;
                }

                m_material.mainTexture = m_textures[m_index];

                m_changeTime = 0;
            }
        }

	}
}
