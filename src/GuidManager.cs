/*
 * Tracks which guide modules the player has finished and drives the active one. The constructor
 * takes the finished-module map, builds one GuidModule per guide type from the table, and selects
 * the start module for a brand-new player. Game code then sends UI events through OnGuidEvent,
 * which may switch to the module for that screen before passing the event on, and calls OnLoop
 * each frame. Finishing or skipping a module goes back through SkipNewGuid, which records the type
 * and sends a finish message to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using MsgDefine;
using Development;
using Development.Network;
using DevelopEngine;

public class GuidManager
{
    /// <summary>
    /// Keys are guide module types marked finished; entries added here store 1. The constructor
    /// replaces this field with the caller's dictionary, so later additions are visible to the
    /// caller too.
    /// </summary>
    protected Dictionary<int, int> m_guideFinish = new Dictionary<int, int>();
    protected Dictionary<ENewGuidType, GuidModule> m_guidModule = new Dictionary<ENewGuidType, GuidModule>();
    private bool m_isFinish;
    protected int m_currModuleType;
    /// <summary>
    /// The module that receives events and ticks; null when no guide is active.
    /// </summary>
    protected GuidModule m_currModule;

    public GuidManager(Dictionary<int,int> guide)
    {
        m_guideFinish = guide;
        // Everything is done when the finished count equals ENewGuidType_None - 1, which assumes
        // types run from 1 to None - 1 with no gaps.
        if (m_guideFinish.Count == (int)ENewGuidType.ENewGuidType_None-1)
        {
            m_isFinish = true;
        }
        else
        {
            m_isFinish = false;
        }

		//如果引导完毕，则直接返回
		if (m_isFinish)
		{
			return;
		}
		//分开引导,主要是为了快速操作
		if (GameTables.guidTable == null)
		{
			return;
		}
		// A new player starts with the StartGuid module. Otherwise the current type is None, meaning
		// none is active until a UI event selects one.
		if(m_guideFinish.Count == 0)
		{
			m_currModuleType = (int)ENewGuidType.ENewGuidType_StartGuid;
		}
		else
		{
			m_currModuleType = (int)ENewGuidType.ENewGuidType_None;
		}
		// Templates of one type must be contiguous in the table. A new module is made each time
		// the type changes, and a second run of an earlier type would make Add throw on the
		// duplicate key.
		int prevGuidType = -1;
		foreach (NewGuidTemplate template in GameTables.guidTable.Datas)
		{
			if (template.modelGuidType != prevGuidType)
			{
				GuidModule module = new GuidModule((ENewGuidType)template.modelGuidType, this);
				if (m_currModuleType == template.modelGuidType)
				{
					m_currModule = module;
				}
				m_guidModule.Add((ENewGuidType)template.modelGuidType, module);
				prevGuidType = template.modelGuidType;
			}
		}
        // For a new player this marks StartGuid finished and reports it right away; otherwise the
        // type is None and the call returns at once.
        SkipNewGuid(true);
    }

    public bool IsFinish
    {
        get
        {
            return m_isFinish;
        }
        set
        {
            m_isFinish = value;
        }
    }
    public int CurrModuleType
    {
        get
        {
            return m_currModuleType;
        }
    }

    /// <summary>
    /// Type None means no module is active. Otherwise the current type is recorded as finished and
    /// reported to the server, unless it is already finished and this is not the first call, in
    /// which case it is cleared and the guide UI unloaded.
    /// </summary>
    public void SkipNewGuid(bool isFirst = false)
    {
        bool isSkip = false;
       
        if (m_currModuleType == (int)ENewGuidType.ENewGuidType_None)
        {
            return;
        }
        // For a module already recorded, the guide is closed and the guide UI unloaded instead of
        // sending a second finish message.
        if (m_guideFinish.ContainsKey(m_currModuleType) && !isFirst)
        {
            m_currModuleType = (int)ENewGuidType.ENewGuidType_None;
            m_currModule = null;
            MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Guide");
            return;
        }
        else
        {
            isSkip = true;
            // With isFirst set, this Add runs even for a recorded type and throws on the duplicate
            // key; the constructor reaches it only for a new player with nothing recorded.
            m_guideFinish.Add(m_currModuleType, 1);
            Msg_c2s_FinishNewGuid msg = new Msg_c2s_FinishNewGuid();
            msg.ModuleType = m_currModuleType;
            // The message is serialized into a MsgSn buffer and sent with its computed length.
            MsgSn sn = new MsgSn(128);
            msg.Sn(sn);
            MonoSingleton<MsgLoop>.Instance.Send(sn.GetMsg(), sn.CalcLen());
        }
        if (m_guideFinish.Count == (int)ENewGuidType.ENewGuidType_None - 1 && !isSkip)
        {
            m_isFinish = true;
            m_currModuleType = (int)ENewGuidType.ENewGuidType_None;
            m_currModule = null;
        }
    }

    public void MoveNext()
    {
        SkipNewGuid();
    }

    public void OnGuidEvent(ENewGuidEventType type)
    {
        if(m_isFinish)
        {
            return;
        }
        // Entering one of four screens makes its matching module current and records it through
        // SkipNewGuid. The indexer throws if the table had no templates of that type.
        if (type == ENewGuidEventType.ENewGuidEventType_EnterShopUI)
        {
            if (!m_guideFinish.ContainsKey((int)type))
            {
                m_currModuleType = (int)ENewGuidType.ENewGuidType_Shop;
                m_currModule = m_guidModule[ENewGuidType.ENewGuidType_Shop];
                SkipNewGuid();
            }
        }
        else if (type == ENewGuidEventType.ENewGuidEventType_EnterRoleUI)
        {
            if (!m_guideFinish.ContainsKey((int)type))
            {
                m_currModuleType = (int)ENewGuidType.ENewGuidType_Role;
                m_currModule = m_guidModule[ENewGuidType.ENewGuidType_Role];
                SkipNewGuid();
            }
        }
        else if (type == ENewGuidEventType.ENewGuidEventType_EnterPetSelectUI)
        {
            if (!m_guideFinish.ContainsKey((int)type))
            {
                m_currModuleType = (int)ENewGuidType.ENewGuidType_Pet;
                m_currModule = m_guidModule[ENewGuidType.ENewGuidType_Pet];
                SkipNewGuid();
            }
        }
        else if (type == ENewGuidEventType.ENewGuidEventType_EnterSupplementItemUI)
        {
            if (!m_guideFinish.ContainsKey((int)type))
            {
                m_currModuleType = (int)ENewGuidType.ENewGuidType_QuickItem;
                m_currModule = m_guidModule[ENewGuidType.ENewGuidType_QuickItem];
                SkipNewGuid();
            }
        }
        // The event then goes to whichever module is current, whether just switched or already
        // active.
        if (m_currModule != null)
        {
            m_currModule.OnEvent(type);
        }
        
    }
    /// <summary>
    /// id is a template ID, passed on so the current module can show that step.
    /// </summary>
    public void OnNext(int id)
    {
        if(m_currModule != null)
        {
            m_currModule.OnNext(id);
        }
    }
    public void OnLoop()
    {
        if(m_isFinish)
        {
            return;
        }
        if (m_currModule != null)
        {
            m_currModule.OnLoop();
        }
    }
}
