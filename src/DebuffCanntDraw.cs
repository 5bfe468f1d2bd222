/*
 * Sets CannotDraw on the local main pet's extended attributes while the debuff is on self and
 * clears it on removal; for the opponent only base visuals apply.
 */
using UnityEngine;

public class DebuffCanntDraw : BuffBase
{
    public DebuffCanntDraw(uint buffUid, int templateId) : 
        base(buffUid, templateId)
    {
    }

    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.CannotDraw = true;
        }
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.CannotDraw = false;
        }
    }
}
