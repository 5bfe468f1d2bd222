/// <summary>
/// Native-fight counterpart of LvXiaoRen.
/// </summary>
public class Npc_AreaAttack : Npc_Animal
{
}
