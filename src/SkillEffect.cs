/*
 * Base component for a skill's projectile effect. InitSkillEffect records the owning skill, the
 * NPC uid, the effect id and the camp, and clears m_isAddSkill. Unity's trigger, collision and
 * Update callbacks forward to virtual hooks for subclasses, and OnDestroy tells the owning skill
 * to drop this effect by id.
 */
using System;
using MsgDefine;
using Development.Network;

public class SkillEffect : UnityEngine.MonoBehaviour
{
    protected NpcSkillBase m_npcSkill = null;
    protected uint m_npcUid;
    protected int m_id;
    /// <summary>
    /// Subclasses set this on the first hit so the skill effect is applied once per projectile.
    /// </summary>
    protected bool m_isAddSkill = false;
    protected ECAMP m_skillEffectCamp = ECAMP.ECAMP_GREEN;

    public int EffectId
    {
        get { return m_id; }
    }

    public ECAMP SkillEffectCamp
    {
        get { return m_skillEffectCamp; }
    }
    
    public virtual void InitSkillEffect(NpcSkillBase npcSkill,uint npcUid, int id,ECAMP camp)
    {
        m_npcUid = npcUid;
        m_id = id;
        m_skillEffectCamp = camp;
        m_npcSkill = npcSkill;
        m_isAddSkill = false;
    }

    //立即销毁特效 延时一定的时间后销毁特效
    public void DestoryEffect(UnityEngine.GameObject effect,float leftTime)
    {
        // Unity destroys the object after leftTime seconds, and OnDestroy then runs
        // OnDestoryEffect.
        UnityEngine.Object.Destroy(effect, leftTime);
    }

    public void DestoryEffectImmediate(UnityEngine.GameObject effect)
    {
        UnityEngine.Object.Destroy(effect);
    }

    void OnTriggerEnter(UnityEngine.Collider other)
    {        
        OnTrigger(other);
    }

    void OnCollisionEnter(UnityEngine.Collision collision)
    {
        OnCollision(collision);
    }

    void OnDestroy()
    {
        OnDestoryEffect();
    }

    //碰到障碍物后进行处理
    protected virtual void OnTrigger(UnityEngine.Collider other)
    {
    }

    protected virtual void OnCollision(UnityEngine.Collision collision)
    {
    }

    //销毁特效的时候一些把添加到技能类里的一些连带操作
    protected virtual void OnDestoryEffect()
    {
        // Relies on InitSkillEffect having set m_npcSkill before the object is destroyed.
        m_npcSkill.RemoveOneEffect(m_id);
    }

    //特效在move的时候该做什么处理
    protected virtual void Loop()
    {

    }

    void Start()
    {

    }
       
    void Update()
    {
        Loop();
    }
}
