/*
 * Factory and registry for buffs keyed by server uid. CreateBuff reads the template's main type,
 * hands off to the buff or debuff factory by subtype, and records the result in a dictionary.
 * RemoveBuff looks that uid up, lets the buff undo itself and drops it. Creation does not apply
 * the buff, so callers invoke AddBuff on the returned object. Several classes serve both a buff
 * and a debuff subtype; what differs between the two is only the template data.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffManager
{
    private List<BuffBase> m_buffsList = new List<BuffBase>();
    private Dictionary<uint, BuffBase> m_buffsDic = new Dictionary<uint,BuffBase>();
	public BuffManager() 
	{
	}



    /// <summary>
    /// 根据buffUid创建一个Buff
    /// </summary>
    public BuffBase CreateBuff(uint buffUid, int templateId)
    {
        // The main type chooses the factory. Any value other than Buff or DeBuff yields null.
        BuffTemplate template = GameTables.buffTable.Get(templateId);
        BuffBase newBuff = null;
        switch ((EBuffMainType)template.BuffMainType)
        {
            case EBuffMainType.EBuffMainType_Buff:
                newBuff = CreateSubBuff(buffUid, templateId);
                break;

            case EBuffMainType.EBuffMainType_DeBuff:
                newBuff = CreateSubDebuff(buffUid, templateId);
                break;

            default:
                newBuff = null;
                break;
        }

        // A null result is never stored. If the uid is already registered, the earlier buff stays;
        // the new object is still returned, but RemoveBuff will only find the first one.
        if (newBuff != null && !m_buffsDic.ContainsKey(buffUid))
        {
            m_buffsDic.Add(buffUid, newBuff);
        }

        return newBuff;
    }

    /// <summary>
    /// 专门创建正面BUFF 增益
    /// </summary>
    private BuffBase CreateSubBuff(uint buffUid, int templateId)
    {
        // BuffSubType is read as EBuffSubType here. Subtypes with no case return null.
        BuffTemplate template = GameTables.buffTable.Get(templateId);
        BuffBase newBuff = null;
        switch ((EBuffSubType)template.BuffSubType)
        {
            //属性相关
            case EBuffSubType.EBuffSubType_DrawSpeed:
                newBuff = new BuffAffectDrawSpeed(buffUid, templateId);
                break;
                //资金
            case EBuffSubType.EBuffSubType_Gold:
                newBuff = new BuffAddGoldProduce(buffUid, templateId);
                break;
            //魔力
            case EBuffSubType.EBuffSubType_AddMp:
                newBuff = new BuffAffectMp(buffUid, templateId);
                break;
            //魔力的恢复
            case EBuffSubType.EBuffSubType_MpSpeed:
                newBuff = new BuffAddMagicRecovery(buffUid, templateId);
                break;
            //疾步如飞
            case EBuffSubType.EBuffSubType_MoveSpeed:
                newBuff = new BuffAffectMoveSpeed(buffUid, templateId);
                break;
            // 怒火燎原，加速画线，加速魔力损耗，就是cd不过前者有附加魔力回复，而且肯定不能一直存在
            case EBuffSubType.EBuffSubType_Rage:

                // No object is built, so a Rage template makes CreateBuff return null.
                break;
            //无敌
            case EBuffSubType.EBuffSubType_Invincible:
                newBuff = new BuffInvincible(buffUid, templateId);
                break;

            default:
                break;
        }

        return newBuff;
    }

    /// <summary>
    /// 专门创建负面BUFF DEBUFF
    /// </summary>
    private BuffBase CreateSubDebuff(uint buffUid, int templateId)
    {
        // The same BuffSubType integer is read as EDeBuffSubType here, so its meaning depends on
        // the main type.
        BuffTemplate template = GameTables.buffTable.Get(templateId);
        BuffBase newBuff = null;
        switch ((EDeBuffSubType)template.BuffSubType)
        {
                //禁锢
            case EDeBuffSubType.EDeBuffSubType_CanNotMove:
                newBuff = new DebuffCanntMove(buffUid, templateId);
                break;
                //封印
            case EDeBuffSubType.EDeBuffSubType_CanNotBreak:
                newBuff = new DebuffCanntTurn(buffUid, templateId);
                break;
                //画笔失效
            case EDeBuffSubType.EDeBuffSubType_DrawLineInvain:
                newBuff = new DebuffDrawingInvalid(buffUid, templateId);
                break;
                //缓缓归矣
            case EDeBuffSubType.EDeBuffSubType_DrawSpeed:
                // The draw-speed, move-speed and Mp debuffs reuse the buff classes.
                newBuff = new BuffAffectDrawSpeed(buffUid, templateId);
                break;
                //制作
            case EDeBuffSubType.EDeBuffSubType_MoveSpeed:
                newBuff = new BuffAffectMoveSpeed(buffUid, templateId);
                break;
                //中毒
            case EDeBuffSubType.EDeBuffSubType_Hp:
                newBuff = new DebuffReductionHp(buffUid, templateId);
                break;
                //暴灵咒
            case EDeBuffSubType.EDeBuffSubType_Mp:
                newBuff = new BuffAffectMp(buffUid, templateId);
                break;
                //移动方向相反，反方向移动
            case EDeBuffSubType.EDeBuffSubType_DirReverse:
                newBuff = new DebuffReverseDirection(buffUid, templateId);
                break;
                //每次移动扣除魔力
            case EDeBuffSubType.EDeBuffSubType_MoveLoseMp:
                newBuff = new DebuffMoveLoseMp(buffUid, templateId);
                break;

            default:
                break;
        }

        return newBuff;
    }



    /// <summary>
    /// 移除Buff
    /// </summary>
    public void RemoveBuff(uint buffId, int templateId, bool isSelf)
    {
        // An unknown uid does nothing. Otherwise the buff's RemoveBuff runs before the entry is
        // dropped, so a repeated call with the same uid is ignored.
        BuffBase buff = null;
        if (m_buffsDic.TryGetValue(buffId, out buff))
        {
            buff.RemoveBuff(isSelf);
            m_buffsDic.Remove(buffId);
        }
    }
}
