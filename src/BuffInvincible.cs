using UnityEngine;

/// <summary>
/// While this buff is on the local player, ItemDefense stays true.
/// </summary>
public class BuffInvincible : BuffBase
{
    public BuffInvincible(uint buffUid, int templateId) : 
        base(buffUid, templateId)
    {
    }

    /// <summary>
    /// AddBuff and RemoveBuff must be called in pairs, because a second invincibility buff ending
    /// clears the flag even while the first is still on.
    /// </summary>
    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.ItemDefense = true;
        }
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);

        if (isSelf)
        {
            m_roleExtendAttr.ItemDefense = false;
        }
    }
}
