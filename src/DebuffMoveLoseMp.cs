/*
 * Sets MoveConsumePower on the local main pet's extended attributes while the debuff is on self
 * and clears it on removal; for the opponent only base visuals apply.
 */
using UnityEngine;

public class DebuffMoveLoseMp : BuffBase
{
    public DebuffMoveLoseMp(uint id, int templateId) : base(id, templateId)
    {
    }

    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.MoveConsumePower = true;
        }
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.MoveConsumePower = false;
        }
    }
}
