/*
 * Base for animal NPCs. InitNpc copies template values, and Arounded switches camp, picks the sync
 * direction, finds the opponent and starts combat. InCombat runs a timed cycle. While m_CD is
 * positive the NPC rests with its indicator shown. Then, while m_continueTime is positive, the
 * owning side runs AnimalNpcActive. When that time is used up, the owning side calls StopAttack,
 * which the subclasses shown override to refill both timers. Subclasses also override
 * AttackOpponent and supply the animation names.
 */
using UnityEngine;
using DevelopEngine;

public class NpcAnimal  : NpcBase
{
    protected int m_npcType;
    protected int m_isDifferentiateCamp;                //阵营切换
    protected int m_isSwichCamp;                        //可切换阵营
    protected float m_needPower;                        //切换阵营的能量值
    protected float m_switchTime;                       //可切换的时间

    protected float m_warArea;                          //战斗范围
    protected float m_speed;                            //移动速度
    protected float m_followSpeed;						//追击速度
    protected float m_checkTime;
    protected float m_cdDeltaTime;
    protected float m_continueTime;
    /// <summary>
    /// Pause length in seconds, used by subclasses to alternate between halting and wandering.
    /// </summary>
    protected float m_stopTime = 5;
    protected ECAMP m_opponentCamp;
    protected string m_animMoveName = string.Empty;
    protected string m_animIdleName = string.Empty;
    protected string m_animSpecialName = string.Empty;

    protected PetControlBase m_opponentPet;
    protected Animation m_anim;

    protected float m_stopDeltaTime;                    //停止时间
    protected bool m_isStopMove;                        //是否停止移动

    protected bool m_isAttack;
    protected bool m_isInComBat;
    protected SynMove m_synMove;                        //同步移动
    protected RecvMove m_recvMove;                      //接受组件

    //profect用来表示休息的状态
    protected bool m_isRest;
    protected ShowObject m_showZ;
    public ShowObject ShowZZZ
    {
        get { return m_showZ; }
    }

    public RecvMove NpcRecvMove
    {
        get { return m_recvMove; }
    }

    public NpcAnimal()
        : base()
    {

    }

    public override void InitNpc(uint id, NpcTemplate template, ECAMP camp)
    {
        base.InitNpc(id, template, camp);

        m_npcType = m_template.NpcType;
        m_isDifferentiateCamp = template.IsDifferentiateCamp;
        m_isSwichCamp = template.IsSwichCamp;
        m_needPower = template.NeedPower;
        m_switchTime = template.SwitchTime;
        m_speed = template.Speed;
        m_warArea = template.WarArea;
        m_followSpeed = template.FollowSpeed;
        m_continueTime = template.ContinueTime;
        m_checkTime = template.CheckTime;
        m_skillCD = 0.0f;
        m_anim = GetComponentInChildren<Animation>();

        m_npcSkill = MonoSingleton<NpcSkills>.Instance.GetNpcSkill(m_uid);

        m_campCircle = GetComponentInChildren<CampCircle>();
        // NPCs start out resting. Arounded clears the flag and hides the indicator.
        m_isRest = true;
        m_showZ = this.gameObject.GetComponentInChildren<ShowObject>();
        
    }

    /// <summary>
    /// The own side aims at the opponent pet as BLUE. Otherwise the NPC aims at the local main
    /// controller as RED. In both cases it fires from the template's release point.
    /// </summary>
    public override void NpcReleaseSkill(bool isSelf)
    {
        Transform point = SkillReleasePoint();

        Vector3 releasePoint = point.position;

        Vector3 target = Vector3.zero;
        ECAMP camp = ECAMP.ECAMP_GREEN;

        if (isSelf)
        {
            target = m_opponentPet.transform.position;
            camp = ECAMP.ECAMP_BLUE;
        }
        else
        {
            target = FighterManager.CurrFighter.MainCtl.transform.position;
            camp = ECAMP.ECAMP_RED;
        }

	
        m_npcSkill.ReleaseSkill(releasePoint, target, camp);
    }

    /// <summary>
    /// ChangeCamp runs first so that m_opponentCamp is set before subclass detection uses it. The
    /// owner sends movement, and other clients receive it.
    /// </summary>
    protected override void Arounded()
    {
        //改变阵营
        ChangeCamp();

        if (m_synMove != null && m_recvMove != null)
        {
            if (m_isSelf)
            {
                m_synMove.enabled = true;
                m_recvMove.enabled = false;
            }
            else
            {
                m_synMove.enabled = false;
                m_recvMove.enabled = true;
            }
        }

        m_opponentPet = GetOpponentPet();
        if (m_isRest)
        {
            m_isRest = false;
            if (m_showZ != null)
            {
                m_showZ.Hide();
            }
        }
        StartCombat();

        if (m_isSelf == false)
        {
            ShowNotice(m_template);
        }
    }

    //切换阵营
    public virtual void ChangeCamp()
    {
        if (m_isSwitch == false)
        {
            m_camp = m_isSelf ? ECAMP.ECAMP_BLUE : ECAMP.ECAMP_RED;
            m_opponentCamp = m_isSelf ? ECAMP.ECAMP_RED : ECAMP.ECAMP_BLUE;
        }
        else
        {
            m_camp = m_isSelf ? ECAMP.ECAMP_RED : ECAMP.ECAMP_BLUE;
            m_opponentCamp = m_isSelf ? ECAMP.ECAMP_BLUE : ECAMP.ECAMP_RED;
        }

        ChangeAureole();
    }

    public override void PlayAttackAnim()
    {
        m_anim.CrossFade(m_animSpecialName, 0.1f);
    }

    protected virtual void AnimalNpcActive()
    {

    }

    protected virtual void AttackOpponent()
    {

    }

    protected virtual void StopAttack()
    {

    }

    /// <summary>
    /// Example: with m_CD 3 and m_continueTime 10, the NPC rests about 3 s, then acts for about 10
    /// s. After that, StopAttack refills both timers and the cycle repeats. NpcIsRest is only
    /// reported when an indicator exists.
    /// </summary>
    protected override void InCombat()
    {
        if (m_CD > 0.0f)
        {
            m_CD -= Time.deltaTime;

            if (m_isRest == false)
            {
                m_isRest = true;
                if (m_showZ != null)
                {
                    m_showZ.Show();
                    ((GameFighter)FighterManager.CurrFighter).NpcIsRest(m_uid, m_isRest);
                }
                
            }
        } 
        else
        {
            if (m_isRest)
            {
                m_isRest = false;
                if (m_showZ != null)
                {
                    m_showZ.Hide();
                    ((GameFighter)FighterManager.CurrFighter).NpcIsRest(m_uid, m_isRest);
                }
            }

            // Only the owner runs the NPC's decisions. Other clients just count the timers down.
            if (m_continueTime > 0)
            {
                m_continueTime -= Time.deltaTime;

                if (m_isSelf)
                {
                    AnimalNpcActive();
                }
            }
            else
            {
                if (m_isSelf)
                {
                    StopAttack();
                }
            }
        }
    }

    protected override void AnimationLoop()
    {

    }

    protected override void Loop()
    {

    }

    /// <summary>
    /// The idle animation never cuts off the special attack animation.
    /// </summary>
    protected virtual void PlayIdle()
    {
        if (m_anim.IsPlaying(m_animSpecialName) == false)
        {
            m_anim.CrossFade(m_animIdleName, 0.1f);
        }
    }

    /// <summary>
    /// Only the owning side reports adding and removing the skill effect, so each effect is sent
    /// once.
    /// </summary>
    protected void AddSkillEffect()
    {
        if (m_isSelf)
        {
            ((GameFighter)FighterManager.CurrFighter).ClientAddSkillEffect(m_uid);
        }
    }

    protected void RemoveSkillEffect()
    {
        if (m_isSelf)
        {
            ((GameFighter)FighterManager.CurrFighter).ClientRemoveSkillEffect(m_uid);
        }
    }


    /// <summary>
    /// The camp ring is only recoloured for aureole type 1 and only when a CampCircle was found.
    /// </summary>
    private void ChangeAureole()
    {
        if (m_template.AureoleType == 1 && m_campCircle != null)
        {
            m_campCircle.ChangeCamp(m_camp);
        }

    }


} // class
