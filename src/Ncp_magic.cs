/// <summary>
/// Native-fight counterpart of NpcMagic.
/// </summary>
public class Ncp_magic : Npc_base
{
}
