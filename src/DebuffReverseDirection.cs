/*
 * Sets ForwardInvert on the local main pet's extended attributes while the debuff is on self and
 * clears it on removal, so the opponent gets base visuals only.
 */
using UnityEngine;

public class DebuffReverseDirection : BuffBase
{
    public DebuffReverseDirection(uint buffUid, int templateId) : 
        base(buffUid, templateId)
    {
    }

    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);


        if (isSelf)
        {
            m_roleExtendAttr.ForwardInvert = true;
        }
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);


        if (isSelf)
        {
            m_roleExtendAttr.ForwardInvert = false;
        }
    }
}
