/*
 * Provides the shared life cycle for level NPCs and the factory that spawns them. CreateNativeNpc
 * looks up the template and instantiates the model under the manager. It then attaches the
 * component that matches the template's type (or, for animals, its script name) and calls Init
 * with the next id. Init stores the settings, attaches the camp circle and main effect, and turns
 * the loop on. Update then calls Loop each frame while running, and HoldInShape switches the camp
 * and recolours the circle when an area is claimed.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// npc基类
/// </summary>
public class Npc_base :MonoBehaviour
{
    public delegate void AttrackDelegate();

    /// <summary>
    /// Invoked by SkillCallBack when set.
    /// </summary>
    public AttrackDelegate AttrackCallBack;

    //类型
    protected NpcTemplate m_template;
    public NpcTemplate Template
    {
        get { return m_template; }
    }

    //全局唯一
    protected uint        m_uid;
    /// <summary>
    /// Static, so it is shared by all NPCs and keeps increasing across managers within a run; the
    /// first NPC gets 10.
    /// </summary>
    private static uint NpcUid = 10;
    public uint Uid
    {
        get { return m_uid; }
    }
    //阵营
    protected ECAMP     m_camp;
    public ECAMP Camp
    {
        get { return m_camp; }
    }
    //技能等级
    protected int        m_skillLevel;
    protected Npc_Manager   m_manager;
    protected Skill_base m_skill;
    protected CampCircle m_Circle;
    //特效
    protected GameObject m_effect;
 
    /// <summary>npc初始化</summary>
    public virtual void  Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        m_uid            = uid;
        m_template       = template;
        m_camp           = camp;
        m_manager        = manger;
        m_skillLevel     = skillLevel;
        m_camp = camp;
        // CreateAureole and CreateEffect read m_template, so the fields above must be set first.
        CreateAureole();
        CreateEffect();
        // Subclasses can reset this after calling base Init, as animals do to wait for a claim.
        m_isRun = true;
    }

    public void SetPlay(bool isPlay)
    {
        m_isRun = isPlay;
    }

    void Start()
    {
        
    }

    protected bool m_isRun = false;

	// Update is called once per frame
    void Update()
    {
        // Loop runs only while running, so SetPlay(false) pauses every subclass's behaviour.
        if (m_isRun)
        {
            Loop(Time.deltaTime);
        }
	}

    /// <summary>循环控制</summary>
    protected virtual void Loop(float dt)
    {

    }

    /// <summary>占领区域 阵营状态更改</summary>
    public virtual void  HoldInShape(ECAMP camp)
    {
        m_camp = camp;
        if (m_Circle != null)
        {
            m_Circle.ChangeCamp(camp);
        }
    }

    public CreateMyPet GetSelfPet()
    {
        // Depends on the manager passed to Init having a fighter.
        return m_manager.CurrFighter.MainCombatPet;
    }

    public CreateOtherPet GetOtherPet()
    {
        return m_manager.CurrFighter.OtherCombatPet;
    }

    /// <summary>创建支持的npc，建筑 奖励箱 动物 技能物品</summary>
    public static Npc_base CreateNativeNpc(int tempId, Vector3 pos, float dir, int skillLevel,ECAMP camp, Npc_Manager parent)
    {
        NpcTemplate tem = GameTables.npcTable.Get(tempId);
        if (tem == null)
        {
            Debug.LogError("npc template error id =" + tempId);
            return null;
        }

        Npc_base temp = null;
        // Models load from the path "Npc/" plus the template's model name; a missing prefab
        // returns null without logging.
        string objPath = "Npc/" + tem.MainModelName;
        GameObject npcObject = ResouceManager.Instance.GetPrefab(objPath);
        if (npcObject != null)
        {
            npcObject = Object.Instantiate(npcObject) as GameObject;
            if (npcObject != null)
            {
                npcObject.name = tem.MainModelName;
                npcObject.transform.position = pos;
                // The direction is a yaw in degrees around the vertical axis.
                npcObject.transform.eulerAngles = new Vector3(0, dir, 0);
                npcObject.transform.parent = parent.transform;
                switch ((ENpcType)tem.NpcType)
                {
                    case ENpcType.ENpcType_Builidng:
                        {
                            temp = npcObject.AddComponent<Npc_building>();
                            break;
                        }
                    case ENpcType.ENpcType_Animal:
                        {
                            // Animals pick their subclass by script name rather than by type.
                            temp = Npc_base.CreateByScripteName(npcObject, tem.ScriptName);
                            break;
                        }
                    case ENpcType.ENpcType_Item:
                        {
                            temp = npcObject.AddComponent<Npc_item>();
                            break;
                        }
                    case ENpcType.ENpcType_Magic:
                        {
                            temp = npcObject.AddComponent<Ncp_magic>();
                            break;
                        }
                    case ENpcType.ENPCType_Share:
                        {
                            temp = npcObject.AddComponent<Npc_Share>();
                            break;
                        }
                    default:
                        temp = npcObject.AddComponent<Npc_base>();
                        break;
                }

                // Post-increment: this NPC gets the current id, and the next NPC gets one more.
                temp.Init(NpcUid++, tem, skillLevel, camp, parent);

                return temp;
            }
        }

        return null;
    }

    public static Npc_base CreateByScripteName(GameObject npcObject,string name)
    {
        Npc_base temp = null;
        switch (name)
        {
            case "LvXiaoRen":
                {
                    temp = npcObject.AddComponent<Npc_AreaAttack>();                    
                    break;
                }
            case "CiWei":
                {
                    temp = npcObject.AddComponent<Npc_CiWie>();
                    break;
                }
            case "DouDou":
                {
                    temp = npcObject.AddComponent<Npc_DouDou>();
                    break;
                }
            case "JiangShi":
                {
                    temp = npcObject.AddComponent<Npc_Mummy>();
                    break;
                }
            // Unknown script names fall back to the plain animal behaviour.
            default:
                temp = npcObject.AddComponent<Npc_Animal>();
                break;
        }

        return temp;
    }

    /// <summary>
    /// 创建阵营圈
    /// </summary>
    protected void CreateAureole()
    {
        if (m_template.AureoModelName != "none")
        {
            GameObject campCircleObject = ResouceManager.Instance.GetPrefab("Other/" + m_template.AureoModelName);
            if (campCircleObject != null)
            {
                Transform trans = GlobalDefine.FindTargetTransform(transform, m_template.AureolePosName);
                // If the named mount point is missing, the circle is attached to the NPC root
                // after a log message.
                if (trans == null)
                {
                    Debug.Log("the mount is error !!!! The name is "+ m_template.AureolePosName);
                    // If the prefab has no CampCircle, m_Circle stays null and HoldInShape skips
                    // the recolouring.
                    m_Circle = NGUITools.AddChild(gameObject, campCircleObject).GetComponent<CampCircle>();
                }
                else
                {
                    m_Circle = NGUITools.AddChild(trans.gameObject, campCircleObject).GetComponent<CampCircle>();
                }

            }
        }
    }

    protected void SkillCallBack()
    {
        if (AttrackCallBack != null)
        {
            AttrackCallBack();
        }
    }

    protected void CreateEffect()
    {
        if (m_template.MainEffectName != "none")
        {
            GameObject effectPrefab = ResouceManager.Instance.GetEffect(m_template.MainEffectName);
            if (effectPrefab != null)
            {
                GameObject go = null;  
                //有特效定点
                Transform trans = GlobalDefine.FindTargetTransform(this.transform, m_template.MainEffectPointName);
                // Without a matching mount point, the effect is attached to the NPC root.
                if (trans != null)
                {
                    go = trans.gameObject;

                }
                else
                {
                    go = this.gameObject;
                }
                m_effect = NGUITools.AddChild(go, effectPrefab);
            }
        }
    }

    /// <summary>
    /// 播放攻击音效
    /// </summary>
    public void PlayAttackSound()
    {
        if (m_template.AttackSound != "none")
        {
            DevelopEngine.MonoSingleton<SoundManager>.Instance.playSound(this.gameObject, m_template.AttackSound, false, 100);
        }
    }
}
