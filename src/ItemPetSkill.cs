/*
 * Shows one pet skill's icon and toggles a pop-up description when the item is clicked.
 * InitItemPetSkill sets the icon from the skill table and builds the description text, which
 * starts hidden. Each click flips isShowDes. When shown, the shared pop box is placed at a point
 * derived from this item and the skill panel. When hidden, the pop box is unloaded.
 */
using UnityEngine;
using DevelopEngine;

public class ItemPetSkill : MonoBehaviour
{
    public UISprite sp_skill;
    private int petSkillId;
    private string des;
    private PetInfo petInfo;
    private UIPetInfo uiPetinfo;
    private bool isShowDes;

    public void InitItemPetSkill(int petSkillId, PetInfo petInfo,UIPetInfo uiPetinfo)
    {
        this.uiPetinfo = uiPetinfo;
        this.petSkillId = petSkillId;
        this.petInfo = petInfo;
        sp_skill.spriteName = GameTables.petSkillTable.Get(this.petSkillId).SkillIco;
        initDes();
    }

    private void initDes()
    {
        // The text is the skill name, a colon, the description, then the pet's skill value times
        // 100 with a percent sign, so a value of 0.5 ends in "50%".
        des = GameTables.petSkillTable.Get(petSkillId).Name + ":" + GameTables.petSkillTable.Get(petSkillId).Description + petInfo.GetSkillValue(petSkillId) * 100f + "%";
        // Starting hidden means the UpdateDesVisible call below unloads the pop box whenever a
        // skill item is initialised.
        isShowDes = false;
        UpdateDesVisible();
    }

    void OnItemClick()
    {
        if (isShowDes)
        {
            isShowDes = false;
            UpdateDesVisible();
        }
        else
        {
            isShowDes = true;
            UpdateDesVisible();
        }
    }

    void UpdateDesVisible()
    {
        if (isShowDes)
        {
            // The box position is this item's local position plus the skill panel's local
            // position, shifted left by 43 and down by 9.
            float x = this.gameObject.transform.localPosition.x + uiPetinfo.panel_skillPanel.transform.localPosition.x - 43f;
            float y = this.gameObject.transform.localPosition.y + uiPetinfo.panel_skillPanel.transform.localPosition.y - 9f;
            Vector3 GalriVoPos = new Vector3(x, y, 0);
            UIManager.Instance.GetUI<UIPopBox>(UINames.uiPopBox).ShowDes(GalriVoPos, des);
            UIManager.Instance.ShowUI<UIPopBox>(UINames.uiPopBox);
        }
        else
        {
            // Hiding unloads the pop box UI rather than just deactivating it, so the next show
            // goes through GetUI again.
            UIManager.Instance.UnLoadUI(UINames.uiPopBox);
        }
    }
}
