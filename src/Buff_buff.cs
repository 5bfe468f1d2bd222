/*
 * Applies and reverts helpful effects for buffs whose template main type is 0. As in the debuff
 * class, the base step runs first, and the template sub type then picks one handler, called with
 * isAdd true on each application and false on removal. Move speed and MP speed are guarded by
 * m_speedApplied, so each is added and taken back once even when interval ticks reapply the buff.
 * MP and gold are granted on application only, and invincibility sets the flag the debuff HP
 * handler checks.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// buff类型编写规则
/// </summary>
public class Buff_buff : Buff_base
{
    /// <summary>
    /// True while a speed change is in place. It starts false, so the first add applies the change
    /// and only a later remove reverts it.
    /// </summary>
    private bool m_speedApplied;
    public Buff_buff(uint id, BuffTemplate template,Buff_Manager manager) :
        base(id, template,manager)
    {
  
    }

    protected override void BuffEffect()
    {
        base.BuffEffect();

        AllocationBuff(true);
    }

    public override void Loop(float deltaTime)
    {
        base.Loop(deltaTime);
    }

    protected override void RemoveEffect()
    {
        base.RemoveEffect();

        AllocationBuff(false);
    }

    /// <summary>
    /// 分配Buff类型
    /// </summary>
    protected void AllocationBuff(bool isAdd)
    {
        switch((EBuffSubType)m_template.BuffSubType)
        {
            case EBuffSubType.EBuffSubType_AddMp:
                BuffAddMp(isAdd);
                break;
            case EBuffSubType.EBuffSubType_DrawSpeed:
                BuffDrawSpeed(isAdd);
                break;
            case EBuffSubType.EBuffSubType_Gold:
                BuffGold(isAdd);
                break;
            case EBuffSubType.EBuffSubType_Invincible:
                BuffInvincible(isAdd);
                break;
            case EBuffSubType.EBuffSubType_MoveSpeed:
                // The handler runs only when the state flips; for example, add, add, remove
                // applies the increase once and removes it once.
                if (isAdd != m_speedApplied) { BuffMoveSpeed(isAdd); m_speedApplied = isAdd; }
                break;
            case EBuffSubType.EBuffSubType_MpSpeed:
                if (isAdd != m_speedApplied) { BuffMpSpeed(isAdd); m_speedApplied = isAdd; }
                break;
            case EBuffSubType.EBuffSubType_Rage:
                BuffRage(isAdd);
                break;
        }
    }

    protected void BuffMpSpeed(bool isAdd)
    {
        if(isAdd)
        {
            // For example, a value of 4 with m_npcAddion 0.25 gives 5 passed to AddMpSpeed, and
            // removal passes the negative of the same product. Targets other than a main pet are
            // skipped.
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
                pet.AddMpSpeed(effectvalue);
        }else
        {
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
                pet.AddMpSpeed(-effectvalue);
        }
    }

    protected void BuffMoveSpeed(bool isAdd)
    {
        if (isAdd)
        {
            // Raises both moveSpeed and drawSpeed by the scaled amount, on a main pet or otherwise
            // on OtherPetControl.
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
            {
                pet.PetInfo.PetAttr.moveSpeed += effectvalue;
                pet.PetInfo.PetAttr.drawSpeed += effectvalue;
            }
            else
            {
                OtherPetControl other = m_target.GetComponent<OtherPetControl>();
                other.PetInfo.PetAttr.moveSpeed += effectvalue;
                other.PetInfo.PetAttr.drawSpeed += effectvalue;
            }
        }else
        {
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
            {
                pet.PetInfo.PetAttr.moveSpeed -= effectvalue;
                pet.PetInfo.PetAttr.drawSpeed -= effectvalue;
            }
            else
            {
                OtherPetControl other = m_target.GetComponent<OtherPetControl>();
                other.PetInfo.PetAttr.moveSpeed -= effectvalue;
                other.PetInfo.PetAttr.drawSpeed -= effectvalue;
            }  
        }
    }

    protected void BuffDrawSpeed(bool isAdd)
    {
        
    }

    /// <summary>
    /// 增魔
    /// </summary>
    /// <param name="isAdd"></param>
    protected void BuffAddMp(bool isAdd)
    {
        // Acts on add only and on a main pet only. MP rises by the scaled amount, shown truncated
        // to int as a green number, and is not taken back on removal.
        if(isAdd)
        {
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet!=null)
            {
                pet.PetInfo.AddMp(effectvalue, false);
                MonoSingleton<GameTextManager>.Instance.
                 CreateDynamicTex(pet.transform.position, ((int)effectvalue).ToString(), Color.green, ESymbolType.ESymbolType_Plus);
            }
        }
    }

    protected void BuffInvincible(bool isAdd)
    {
        if(isAdd)
        {
            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
            {
                // The debuff HP handler reads this flag and deals 0 damage while it is true.
                pet.PetInfo.ExtendAttr.ItemDefense = true;
            }
        }else
        {
            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
            {
                pet.PetInfo.ExtendAttr.ItemDefense = false;
            }
        }
    }

    protected void BuffRage(bool isAdd)
    {
    }

    protected void BuffGold(bool isAdd)
    {
        if (isAdd)
        {
            // Gold goes to the pet's camp through the in-game UI as the scaled amount truncated to
            // int; for example, 7.9 gives 7.
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet!= null)
            {
                UIInGameNew insystenGame = DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
                insystenGame.AddGold(pet.Camp, (int)effectvalue);
            }
        }
    }
}
