/*
 * Applies and reverts harmful effects for buffs whose template main type is 1. Each time the base
 * class applies the buff, this class runs the shared base step first. It then routes on the
 * template's sub type to one handler, with isAdd true on application and false on removal.
 * Handlers look up the target's MainPetControl, and the HP and speed handlers fall back to
 * OtherPetControl; the flag handlers only touch a main pet. Amounts come from m_EffectValue,
 * scaled by (1 + m_npcAddion) in the speed and MP handlers.
 */
using UnityEngine;
using DevelopEngine;

/// <summary>
/// debuff类型编写规则
/// </summary>
public class Buff_Debuff : Buff_base
{ 
    
    public Buff_Debuff(uint id, BuffTemplate template, Buff_Manager manager) : 
        base(id, template,manager)
    {
  
    }

    /// <summary>
    /// Runs at start and, for interval buffs, on every tick, so the sub type handler runs each
    /// time. The base step attaches the visual and icon only on the first call.
    /// </summary>
    protected override void BuffEffect()
    {
        base.BuffEffect();

        AllocationDeBuff(true);
    }

    public override void Loop(float deltaTime)
    {
        base.Loop(deltaTime);
    }

    /// <summary>
    /// Reverts through the same handler with isAdd false, after the base class has destroyed the
    /// attached visual.
    /// </summary>
    protected override void RemoveEffect()
    {
        base.RemoveEffect();

        AllocationDeBuff(false);
    }

    /// <summary>
    /// 分配Debuff类型
    /// </summary>
    protected void AllocationDeBuff(bool isAdd)
    {
        // The template's integer sub type is cast to EDeBuffSubType; a value matching no case does
        // nothing beyond the base step.
        switch((EDeBuffSubType)m_template.BuffSubType)
        {
            case EDeBuffSubType.EDeBuffSubType_CanNotBreak:
                OnCanNotBreak(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_CanNotMove:
                OnCanNotMove(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_DirReverse:
                OnDirReverse(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_DrawLineInvain:
                OnDrawLineInvain(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_DrawSpeed:
                OnDrawSpeed(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_Hp:
                OnHp(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_MoveSpeed:
                OnMoveSpeed(isAdd);
                break;
            case EDeBuffSubType.EDeBuffSubType_Mp:
                OnMp(isAdd);
                break;   
        }
    }

    /// <summary>
    /// Sets or clears IsCannotBreak on a main pet; any other target is left untouched.
    /// </summary>
    protected void OnCanNotBreak(bool isAdd)
    {
        MainPetControl pet = m_target.GetComponent<MainPetControl>();

        if (isAdd)
        {
            if(pet != null)
              pet.PetInfo.ExtendAttr.IsCannotBreak = true;
        }
        else 
        {
            if (pet != null)
                pet.PetInfo.ExtendAttr.IsCannotBreak = false;
        }
    }

    /// <summary>
    /// Same pattern as OnCanNotBreak, applied to the CannotMove flag.
    /// </summary>
    protected void OnCanNotMove(bool isAdd)
    {
        MainPetControl pet = m_target.GetComponent<MainPetControl>();

        if (isAdd)
        {
            if (pet != null)
                pet.PetInfo.ExtendAttr.CannotMove = true;
        }
        else
        {
            if (pet != null)
                pet.PetInfo.ExtendAttr.CannotMove = false;
        }
    }

    /// <summary>
    /// 反向
    /// </summary>
    /// <param name="isAdd"></param>
    protected void OnDirReverse(bool isAdd)
    {
        // Same pattern as OnCanNotBreak, applied to the ForwardInvert flag.
        MainPetControl pet = m_target.GetComponent<MainPetControl>();

        if (isAdd)
        {
            if (pet != null)
                pet.PetInfo.ExtendAttr.ForwardInvert = true;
        }
        else
        {
            if (pet != null)
                pet.PetInfo.ExtendAttr.ForwardInvert = false;
        }
    }

    /// <summary>
    /// 画线无效化
    /// </summary>
    /// <param name="isAdd"></param>
    protected void OnDrawLineInvain(bool isAdd)
    {
    }

    /// <summary>
    /// 画线速度
    /// </summary>
    /// <param name="isAdd"></param>
    protected void OnDrawSpeed(bool isAdd)
    {

    }

    /// <summary>
    /// 扣除血量
    /// </summary>
    /// <param name="isAdd"></param>
    protected void OnHp(bool isAdd)
    {
        // addPro stays 0 here, so the multiply below leaves the value as is; for example, 40 * (1
        // - 0) = 40.
        float addPro = 0f;
        if (isAdd)
        {
            if (m_template.RoleAtrrId != 0)
            {
            }

            if (m_template.PetAtrrId != 0)
            {
            }

            // The result is written back into m_EffectValue, so every later interval tick starts
            // from it.
            m_EffectValue = m_EffectValue * (1 - addPro);

            // Only the add path acts; removing this debuff restores no HP.
            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
            {
                // ItemDefense is the flag that Buff_buff's invincible handler sets. While it is
                // true, the pet gets a zero HP change and no damage number is shown.
                if (pet.PetInfo.ExtendAttr.ItemDefense)
                   pet.PetInfo.AddHp(pet, 0);
                else 
                {
                    pet.PetInfo.AddHp(pet, -m_EffectValue);
                    // The floating number is the damage truncated to int, so 12.7 shows as 12, in
                    // red with a minus sign.
                    MonoSingleton<GameTextManager>.Instance.
                      CreateDynamicTex(pet.transform.position, ((int)m_EffectValue).ToString(), Color.red, ESymbolType.ESymbolType_Minus);
                }
            }
            else
            {
                // Targets other than a main pet are taken as OtherPetControl and skip the
                // ItemDefense check.
                OtherPetControl other = m_target.GetComponent<OtherPetControl>();
                other.PetInfo.AddHp(other, -m_EffectValue);
                MonoSingleton<GameTextManager>.Instance.
                    CreateDynamicTex(other.transform.position, ((int)m_EffectValue).ToString(), Color.red, ESymbolType.ESymbolType_Minus);
            }
        }  
    }

    /// <summary>
    /// 移动速度
    /// </summary>
    /// <param name="isAdd"></param>
    protected void OnMoveSpeed(bool isAdd)
    {
        if (isAdd)
        {
            // The scaled amount is subtracted from both moveSpeed and drawSpeed; for example, a
            // value of 2 with m_npcAddion 0.5 gives 3.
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
        }else
        {
            // Removal adds back the amount computed from the same stored fields, once, to both
            // speeds.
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
        }
    }

    /// <summary>
    /// 扣除魔量
    /// </summary>
    /// <param name="isAdd"></param>
    protected void OnMp(bool isAdd)
    {
        // Only the add path acts, and only on a main pet. The lost MP is not given back on
        // removal, and the number is shown in green.
        if (isAdd)
        {
            float effectvalue = m_EffectValue * (1f + m_npcAddion);

            MainPetControl pet = m_target.GetComponent<MainPetControl>();
            if (pet != null)
            {
                pet.PetInfo.AddMp(-effectvalue, false);
                MonoSingleton<GameTextManager>.Instance.
                    CreateDynamicTex(pet.transform.position, ((int)effectvalue).ToString(), Color.green, ESymbolType.ESymbolType_Minus);
            }
        }
    }
}
