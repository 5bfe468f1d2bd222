using UnityEngine;

/// <summary>
/// Bottom button bar of the pet screen.
/// </summary>
public class PetMainBottomBtnMgr : MonoBehaviour
{
	public void InitPetMainBottomBtnMgr(UIPetMain uiPetMain) { throw new System.NotImplementedException(); }
	public void SetThirdButtonView(UIPetMain.ETabType type) { throw new System.NotImplementedException(); }
	public void OnCancelClick() { throw new System.NotImplementedException(); }
}
