/*
 * Projectile that applies its NPC's skill effect to the first main pet it touches and then removes
 * itself. Touches with the Lake layer or with another TotemMissile are ignored, and any other
 * trigger or collision destroys it after 0.2 seconds.
 */
using MsgDefine;
using Development.Network;

public class TotemMissile : SkillEffect
{
    //碰到障碍物后进行处理
    protected override void OnTrigger(UnityEngine.Collider other)
    {
        //层级异常，直接返回
        if (other.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Lake")
        || other.gameObject.GetComponent<TotemMissile>() != null)
        {
            return;
        }

        //碰撞到角色，进行技能效果添加
        if (!m_isAddSkill)
        {
            MainPetControl pet = other.gameObject.GetComponent<MainPetControl>();
            if (pet != null)
            {
                // The as cast yields null when the current fighter is not a GameFighter; the hit
                // flag is still set in that case.
                GameFighter currGameFighter = FighterManager.CurrFighter as GameFighter;
                if (currGameFighter != null)
                {
                    currGameFighter.ClientAddSkillEffect(m_npcUid);                  
                }
                m_isAddSkill = true;
            }
        }
        
		//其他地方就销毁
        DestoryEffect(this.gameObject, 0.2f);
    }

    //碰到障碍物后进行处理
    protected override void OnCollision(UnityEngine.Collision collision)
    {
        //层级异常，直接返回
        if (collision.gameObject.layer == UnityEngine.LayerMask.NameToLayer("Lake")
        || collision.gameObject.GetComponent<TotemMissile>() != null)
        {
            return;
        }
        
        //其他地方就销毁
        DestoryEffect(this.gameObject, 0.2f);
    }

    //销毁特效的时候一些把添加到技能类里的一些连带操作
    protected override void OnDestoryEffect()
    {
        // With no owning skill set, nothing is unregistered.
        if (m_npcSkill != null)
        {
            m_npcSkill.RemoveOneEffect(m_id);
        }
    }
}
