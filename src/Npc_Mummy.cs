/// <summary>
/// Native-fight counterpart of JiangShi.
/// </summary>
public class Npc_Mummy : Npc_Animal
{
}
