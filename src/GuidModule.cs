/*
 * Groups the guide steps of one module type and relays manager calls to them. The constructor
 * scans the whole guide table, keeps each template of its type keyed by ID, and takes the next
 * module type from the last matching template. Events, ticks and show-by-ID requests are then
 * forwarded to the steps.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;
public class GuidModule
{

    protected GuidManager m_guidManager;
    protected ENewGuidType m_moduleType;
    protected ENewGuidType m_nextModuleType;
    protected Dictionary<int, GuidElement> m_guidElements = new Dictionary<int, GuidElement>();
   
    public GuidModule(ENewGuidType guidType, GuidManager manger)
    {
        m_moduleType = guidType;
        m_guidManager = manger;
        foreach (NewGuidTemplate template in GameTables.guidTable.Datas)
        {
            if (template.modelGuidType == (int)m_moduleType)
            {
                m_guidElements.Add(template.ID, new GuidElement(template, this));
                m_nextModuleType = (ENewGuidType)template.nextModeType;
            }
        }
    }

    public ENewGuidType NextModule
    {
        get
        {
            return m_nextModuleType;
        }
    }

    public void SkipGuid()
    {
        m_guidManager.SkipNewGuid();
    }

    public void Finish()
    {
       
        m_guidManager.MoveNext();
    }

    public void OnEvent(ENewGuidEventType type)
    {
        // Stops at the first step that appears, so one event shows at most one step.
        foreach (KeyValuePair<int, GuidElement> ele in m_guidElements)
        {
            if (ele.Value.OnEvent(type))
            {
                break;
            }
        }
    }
    public void OnLoop()
    {
        foreach (KeyValuePair<int, GuidElement> ele in m_guidElements)
        {
            ele.Value.OnLoop();
        }
    }

    /// <summary>
    /// Shows the step with this template ID directly, bypassing its appear event; unknown IDs are
    /// ignored.
    /// </summary>
    public void OnNext(int id)
    {
        //跳过指定ID
        if (m_guidElements.ContainsKey(id))
        {
             m_guidElements[id].OnAppear();
        }
    }
    
}
