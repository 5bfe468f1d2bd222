using UnityEngine;

/// <summary>
/// While this buff is on the local player, ItemDefense stays true.
/// </summary>
public class BuffInvincible : BuffBase
{
    private static int s_selfActiveCount;
    private bool m_countedSelf;

    public BuffInvincible(uint buffUid, int templateId) : 
        base(buffUid, templateId)
    {
    }

    /// <summary>
    /// AddBuff and RemoveBuff must be called in pairs, because the flag is only cleared once
    /// every invincibility buff on the local player has ended.
    /// </summary>
    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);

        if (isSelf)
        {
            // The flag is off between matches, so a count left by a match that ended with the
            // buff on starts again from zero.
            if (!m_roleExtendAttr.ItemDefense)
            {
                s_selfActiveCount = 0;
            }
            if (!m_countedSelf)
            {
                m_countedSelf = true;
                s_selfActiveCount++;
            }
            m_roleExtendAttr.ItemDefense = true;
        }
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);

        if (isSelf)
        {
            if (m_countedSelf)
            {
                m_countedSelf = false;
                s_selfActiveCount--;
            }
            if (s_selfActiveCount <= 0)
            {
                s_selfActiveCount = 0;
                m_roleExtendAttr.ItemDefense = false;
            }
        }
    }
}
