/// <summary>
/// Native-fight counterpart of CiWei.
/// </summary>
public class Npc_CiWie : Npc_Animal
{
}
