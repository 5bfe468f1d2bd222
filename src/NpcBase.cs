using UnityEngine;
using DevelopEngine;

/// <summary>
/// Npc Template Base Class
/// </summary>
public class NpcBase : MonoBehaviour {

    /// <summary>
    /// True is start combat
    /// </summary>
    protected bool m_isStartCombat = false;

	/// <summary>
	/// Gets a value indicating whether this instance is self.
	/// </summary>
	/// <value><c>true</c> if this instance is self; otherwise, <c>false</c>.</value>
	public bool IsSelf 
	{ 
		get { return m_isSelf; }
		set { m_isSelf = value; }
	}

	
	
	/// <summary>
	/// Gets the skill.
	/// </summary>
	/// <value>The skill.</value>
	public NpcSkillBase Skill
	{
		get {return m_npcSkill;}
	}

	public NpcTemplate NpcTemp
	{
		get {return m_template;}
	}

	protected uint m_uid;
	protected int m_tempId;
	protected NpcTemplate m_template;
	protected NpcSkillBase m_npcSkill;  //特殊技能

	/// <summary>
	/// cd
	/// </summary>
	protected float m_CD;
	
	/// <summary>
	/// 阵营
	/// </summary>
	protected ECAMP m_camp = ECAMP.ECAMP_GREEN;

	protected CampCircle m_campCircle;

	protected bool m_isSwitch;

	/// <summary>
	/// Seconds until the next skill request; at zero or below a request may be sent.
	/// </summary>
	protected float m_skillCD;
	
	/// <summary>
	/// Init the specified id and template.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="template">Template.</param>
	public virtual void InitNpc(uint id,NpcTemplate template,ECAMP camp)
	{
		m_uid = id;
		m_template = template;
		m_camp = camp;
		m_isStartCombat = false;

		m_CD = 0;
	}

	/// <summary>
	/// 返回自己所在阵营的操控者
	/// </summary>
	/// <returns>The pet from camp.</returns>
	/// <param name="camp">Camp.</param>
	public PetControlBase GetPetFromCamp(ECAMP camp)
	{
		// Blue maps to the local pet and any other camp, green included, to the remote pet.
		if(camp == ECAMP.ECAMP_BLUE)
		{
			return FighterManager.CurrFighter.MainCtl;
		}
		else
		{
			return FighterManager.CurrFighter.OtherCtl;
		}
	}
	
	/// <summary>
	/// 获取对手的操控对象
	/// </summary>
	/// <returns>The opponent pet.</returns>
	public PetControlBase GetOpponentPet()
	{
		if(m_isSelf)
		{
			return FighterManager.CurrFighter.OtherCtl;
		}
		else
		{
			return FighterManager.CurrFighter.MainCtl;
		}
	}
	
	/// <summary>
	/// True when this object belongs to the local player; decides which pet is the opponent.
	/// </summary>
	protected bool m_isSelf;
	
	/// <summary>
	/// 开始战斗，开始控制Npc
	/// </summary>
	public void StartCombat()
	{
		m_isStartCombat = true;
	}


	
	/// <summary>
	/// 绿色物体被激活。
	/// </summary>
	public void Arounded(ECAMP camp)
	{
		m_camp = camp;
		Arounded ();
	}

    /// <summary>
    /// 设置NPC技能CD，持续战斗中使用
    /// </summary>
    /// <param name="cd"></param>
	public void CorrectionSkillCD(float cd)
	{
		// Zero or negative values and objects without a skill are ignored.
		if(cd > 0 && null != m_npcSkill)
		{
			m_npcSkill.CorrectionCD(cd);
		}
	}

	/// <summary>
	/// 显示NPC介绍
	/// </summary>
	/// <param name="template">Template.</param>
	protected void ShowNotice(NpcTemplate template)
	{
		var ui = MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice");
		if(null != ui)
		{
			ui.ShowNpcNotice(template);
		}
	}

    /// <summary>
    /// 播放攻击音效
    /// </summary>
	protected virtual void PlayAttackSound()
	{
		// The template uses the literal "none" to mean no sound.
		if(this.m_template.AttackSound != "none")
		{
			MonoSingleton<SoundManager>.Instance.playSound(gameObject,m_template.AttackSound,false, 100);
		}
	}

    /// <summary>
    /// 停止攻击音效
    /// </summary>
	protected virtual void StopAttackSound()
	{
		if(this.m_template.AttackSound != "none")
		{
			MonoSingleton<SoundManager>.Instance.StopSound(gameObject,m_template.AttackSound);
		}
		
	}
	
	/// <summary>
	/// 播放攻击动画
	/// </summary>
	public virtual void PlayAttackAnim()
	{
	}
	
	/// <summary>
	/// 技能释放点
	/// </summary>
	public Transform SkillReleasePoint()
	{
		// Returns null when there is no template or the named child is missing; callers must
		// check.
		if(null != m_template)
		{
			Transform tran = GlobalDefine.FindTargetTransform(transform,m_template.SkillReleasePos);
			if(null != tran)
			{
				return tran;
			}
		}
		
		return null;
	}

    /// <summary>
    /// 释放技能
    /// </summary>
    /// <param name="isSelf"> True Self call,False other call </param>
    public virtual void NpcReleaseSkill(bool isSelf)
	{
		
	}

    /// <summary>
    /// 投入战斗
    /// </summary>
    protected virtual void Arounded()
    {

    }
	
	/// <summary>
	/// 战斗中.
	/// </summary>
	
	protected virtual void InCombat()
	{
		
	}
	
	/// <summary>
	/// 动画循环
	/// </summary>
	protected virtual void AnimationLoop()
	{
		
	}

    protected virtual void Loop()
    {

    }
	
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Animation runs every frame, combat only once StartCombat was called, and Loop always
		// runs.
		AnimationLoop();

        if(m_isStartCombat)
        {
            InCombat();
        }

        Loop();
	}
}
