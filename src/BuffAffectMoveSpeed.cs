/*
 * On the local side this sets the MaxMoveSpeed flag on the main pet's extended attributes and
 * clears it on removal; on the opponent only the base visuals apply.
 */
using UnityEngine;

public class BuffAffectMoveSpeed : BuffBase
{
    public BuffAffectMoveSpeed(uint buffUid, int templateId)
        : base(buffUid, templateId)
    {
    }

    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.MaxMoveSpeed = true;
        }
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.MaxMoveSpeed = false;
        }
    }
}
