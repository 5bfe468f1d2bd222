/*
 * Empty per-role class: the constructor takes a role and stores nothing.
 */
using MsgDefine;

public class CombatSystem
{
    public CombatSystem(RoleNew role)
    {
    }
}
