using UnityEngine;

/// <summary>
/// One pet card in the pet list of the pet screen: the pet's card (ItemGetPet: name, type, level,
/// icon, exp, stars), a mark for the battle pet and a mark for a pet selected in the bottom bar's
/// select mode. A tap is handed to the list manager.
/// </summary>
public class ItemPetMain : MonoBehaviour
{
	public delegate void ItemClickCallBack(ItemPetMain item);

	public ItemGetPet petCard;
	public GameObject obj_fight;
	public GameObject obj_selected;

	private PetInfo petInfo;
	private ItemClickCallBack clickCallBack;

	public PetInfo PetInfo { get { return petInfo; } }

	public void InitItem(PetInfo petInfo, ItemClickCallBack clickCallBack)
	{
		this.petInfo = petInfo;
		this.clickCallBack = clickCallBack;
		petCard.InitPet(petInfo);
	}

	public void SetMarks(bool isFight, bool isSelected)
	{
		obj_fight.SetActive(isFight);
		obj_selected.SetActive(isSelected);
	}

	void OnClick()
	{
		if (petInfo != null && clickCallBack != null)
		{
			clickCallBack(this);
		}
	}
}
