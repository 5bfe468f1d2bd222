/// <summary>
/// Fills the pet list of the pet screen.
/// </summary>
public class ItemPetMainMgr
{
	public ItemPetMainMgr(UIPetMain uiPetMain, PetMainBottomBtnMgr bottomBtnMgr)
	{
		throw new System.NotImplementedException();
	}

	public void InitAllItem(EPetCombatType type) { throw new System.NotImplementedException(); }
	public void InitItem(EPetCombatType type, int startIndex, int endIndex) { throw new System.NotImplementedException(); }
}
