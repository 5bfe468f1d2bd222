/*
 * Fills a pet summary row from a PetInfo: name, type text, level, an icon fitted through the
 * shared helper, the experience bar's fill amount and the star row.
 */
using UnityEngine;

public class ItemGetPet : MonoBehaviour
{
    public UILabel lab_petName;
    public UILabel lab_petType;
    public UILabel lab_level;
    public StarLevelInPetMain obj_starLevel;
    public UISprite sp_petIcon;
    public UISprite sp_exp;

    public void InitPet(PetInfo petInfo)
    {
        lab_petName.text = petInfo.petName;
        lab_petType.text = petInfo.PetTypeDescription;
        lab_level.text = petInfo.level.ToString();
        ToolsBasic.SetSPandFit(sp_petIcon, petInfo.UiIcoName);
        sp_exp.fillAmount = petInfo.GetExpPersent();
        obj_starLevel.InitStarLevle(petInfo.StarLevel);

    }

}
