/// <summary>
/// Native-fight counterpart of DouDou.
/// </summary>
public class Npc_DouDou : Npc_Animal
{
}
