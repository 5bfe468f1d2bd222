/// <summary>
/// Single-player trial ("transcript") level against an AI opponent.
/// </summary>
public class NativeFighter : Fighter
{
	public NativeFighter(EFighterType type, int levelId)
		: base(type)
	{
		throw new System.NotImplementedException();
	}

	public AStar ShapeStar { get { throw new System.NotImplementedException(); } }

	public void AddCollectionGold(int gold) { throw new System.NotImplementedException(); }
}
