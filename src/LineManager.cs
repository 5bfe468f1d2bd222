/*
 * Keeps a pool of inactive RenderLine objects and hands them out coloured by camp. Each camp has a
 * shared Material. SetLine assigns textures to these materials by name, so every line using a
 * material changes together. InitLine fills the pool and records the width. PopLine refills the
 * pool in batches of 20 when it is empty and activates the line it returns. PushLine deactivates a
 * line and returns it to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineManager: MonoBehaviour
{
    public Material LineMat_red;

    public Material LineMat_blue;

    public Material LineMat_green;
    private Stack<RenderLine> m_LinePool = new Stack<RenderLine>();

    public float m_width;
    public List<Texture2D> Textures = new List<Texture2D>();

    private Dictionary<string, Texture2D> m_textures = new Dictionary<string, Texture2D>();

    public void SetLine(string redTextureName, string blueTextureName, string greenTextureName)
    {
        foreach (Texture2D tex in Textures)
        {
            // When two textures share a name, the first in the list is kept.
            if (!m_textures.ContainsKey(tex.name))
            {
                m_textures.Add(tex.name, tex);
            }
        }

        Texture2D tempTex = null; 

        if(m_textures.TryGetValue(redTextureName,out tempTex))
        {
            LineMat_red.mainTexture = tempTex;
        }
        else
        {
            // An unknown name clears the material's texture instead of keeping the previous one.
            LineMat_red.mainTexture = null;
        }

        Texture2D tempTexBlue = null;

        if (m_textures.TryGetValue(blueTextureName, out tempTexBlue))
        {
            LineMat_blue.mainTexture = tempTexBlue;
        }
        else
        {
            LineMat_blue.mainTexture = null;
        }

        Texture2D tempTexGreen = null;

        if (m_textures.TryGetValue(greenTextureName, out tempTexGreen))
        {
            LineMat_green.mainTexture = tempTexGreen;
        }
        else
        {
            LineMat_green.mainTexture = null;
        }
    }

    public void InitLine(int count,float width)
    {
        for (int i = 0; i < count; i++)
        {
           RenderLine line = RenderLine.CreateLine(Vector3.zero, Vector3.zero,width, this.transform);

           // Pooled lines stay inactive and are parented to this object until PopLine returns
           // them.
           line.gameObject.SetActive(false);

           m_LinePool.Push(line);
        }

        // The width is remembered so that later refills in PopLine create lines of the same width.
        m_width = width;
    }

    public void SetLineColor(RenderLine line,ECAMP lineType)
    {
        if (lineType == ECAMP.ECAMP_RED)
        {
            line.SetMaterial(LineMat_red);
        }
        else if (lineType == ECAMP.ECAMP_BLUE)
        {
            line.SetMaterial(LineMat_blue);
        }
        else if (lineType == ECAMP.ECAMP_GREEN)
        {
            line.SetMaterial(LineMat_green);
        }
        // The camp is recorded even for values with no material branch, in which case the line
        // keeps its previous material.
        line.m_camp = lineType;
    }

    public RenderLine PopLine(ECAMP lineType)
    { 
        RenderLine line = null;

        if (m_LinePool.Count == 0)
        {
            // InitLine must have run at least once before this point; otherwise m_width is still
            // its default and the refill creates lines of that width.
            this.InitLine(20, m_width);
        }

        line = m_LinePool.Pop();

        if (line != null)
        {
            SetLineColor(line, lineType);

            line.gameObject.SetActive(true);
        }
 
        return line;
    }

    public void PushLine(RenderLine line)
    {
        // Positions and camp are kept; the next PopLine caller must set them again.
        line.gameObject.SetActive(false);

        m_LinePool.Push(line);
    }
}
