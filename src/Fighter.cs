/*
 * Holds the state of one battle: camp, fight type, managers, both pets, the level, pathfinding,
 * lines, camera, shape and the buff manager, all exposed through read-only properties.
 * FighterManager keeps the current instance, and buffs reach the pets through it. The base class
 * assigns only the level creator and the type. Its virtual hooks for shape syncing, loading,
 * gizmos and cancelling are empty or minimal, so derived fighters supply the behaviour.
 */
using MsgDefine;
using DevelopEngine;
using UnityEngine;
using System.Collections.Generic;

public class Fighter
{
    protected ECAMP                 m_camp;
    protected EFighterType          m_fighterType;
    protected Npc_Manager           m_npcManager_nav;
    protected Buff_Manager          m_buffManager_nav;
    protected Item_Manger           m_itemManager_nav;
    protected UIInGameNew           ep;
    protected LevelTemplate         m_template;

    protected CreateMyPet           m_mainCombatPet;
    protected CreateOtherPet        m_otherCombatPet;
    protected CreateLevel           m_LevelCreater;
    protected AStar                 m_aStar;
    protected LineManager           m_lineManager;
    protected CameraControl         m_camera;
    protected Shape                 m_shape;

    protected BuffManager           m_buffManager;

    public      Fighter(EFighterType type)
    {
        m_LevelCreater      = new CreateLevel();
        m_fighterType       = type;
    }

    public ECAMP Camp
    {
        get { return m_camp; }
    }

    public EFighterType FighterType
    {
        get { return m_fighterType; }
    }

    public Npc_Manager NpcMgr
    {
        get { return m_npcManager_nav; }
    }

    public Buff_Manager BuffMgr
    {
        get { return m_buffManager_nav; }
    }

    public Item_Manger ItemMgr
    {
        get { return m_itemManager_nav; }
    }
    public   LevelTemplate LevelTemp
    {
        get
        {
            return m_template;
        }
    }

    public MainPetControl MainCtl
    {
        // Returns null while no main pet exists. BuffBase.AddBuff reads this and OtherCtl, so a
        // buff applied before the pets exist has no control to attach to.
        get {return m_mainCombatPet != null ? m_mainCombatPet.PetCtl : null;}
    }
    
    public CreateOtherPet OtherCombatPet
    {
        get { return m_otherCombatPet; }
    }


    public OtherPetControl OtherCtl
    {
        get { return m_otherCombatPet != null ? m_otherCombatPet.Contrl : null; }
    }


    public AStar FindPath
    {
        get { return m_aStar; }
    }

    public LineManager LineManager
    {
        get { return m_lineManager; }
    }

    public CameraControl CameraCtl
    {
        get { return m_camera; }
    }

    public Shape CurrShape
    {
        get
        {
            return m_shape;
        }
    }

    // 目的是同步敌方堆积的图形
    public virtual void UpdateShape(List<MsgVector2> points)
    {
    }

    // 目的在于同步对方已绘制的图形，camp是对手阵营
    public virtual void UpdateShape(List<RenderLine> lines, ECAMP camp = ECAMP.ECAMP_BLUE)
    {

    }

    public CreateMyPet MainCombatPet
    {
        get
        {
            return m_mainCombatPet;
        }
    }

    public BuffManager CurrBuffManager
    {
        get
        {
            return m_buffManager != null ? m_buffManager : null;
        }
    }
    // 根据资源加载完成信息表现
    public virtual void LoadScenceFinish(Msg_s2c_StartFighterResource info = null)
    {
        // Instantiates the prefab loaded from "Other/GameTextManager" when loading finishes.
        GameObject prefab_gameText = MonoSingleton<ResouceManager>.Instance.GetPrefab("Other/GameTextManager");
        GameObject.Instantiate(prefab_gameText);
    }

    // Gizmos
    public virtual void OnDrawGizmos()
    {
        // Draws the pathfinding grid only once an AStar instance has been assigned.
        if (m_aStar != null)
        {
            m_aStar.Map.DrawGrids();
        }
    }

    /// <summary>
    /// FighterManager.ClientCancleCombat calls this; the base does nothing.
    /// </summary>
    public virtual void CancelCombat()
    {
    
    }
}
