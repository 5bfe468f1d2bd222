/*
 * Adds and removes the buff entirely through BuffBase, so only its template's icon, sound, notices
 * and effect show.
 */
using UnityEngine;

public class BuffAffectDrawSpeed : BuffBase
{
    public BuffAffectDrawSpeed(uint buffUid, int templateId)
        : base(buffUid, templateId)
    {
    }

    public override void AddBuff(bool isSelf)
    {
        base.AddBuff(isSelf);
    }

    public override void RemoveBuff(bool isSelf)
    {
        base.RemoveBuff(isSelf);
    }
}
