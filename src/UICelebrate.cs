/*
 * Shows a celebration popup for a role level-up, a pet star-up or a pet level-up. Each public init
 * goes through InitCelebrate, which starts the particle effect for one second and shows only the
 * panel for the given type. The pet variant stores the PetInfo before filling its panel, and the
 * star-up panel spreads the pet's skills over the PetSkillInCelebrate slots.
 */
using DevelopEngine;
using UnityEngine;

public class PetSkillInCelebrate : MonoBehaviour
{
    public UISprite sp_skillIcon;
    public UILabel lab_skillValue;

    public void InitPetSkillInCelebrate(int petSkillId, PetInfo petInfo)
    {
        sp_skillIcon.spriteName = GameTables.petSkillTable.Get(petSkillId).SkillIco;

        // The skill value is shown as a percent: a value of 0.25 displays as "25%".
        lab_skillValue.text = petInfo.GetSkillValue(petSkillId) * 100f + "%";
    }
}

public class UICelebrate : DevelopEngine.UIBase
{
    public ParticleEmitter particle;

    public enum ECelebrateType
    {
        roleLevelUp,
        petStarUp,
        petLevelUp,
    }

    public GameObject obj_petStarUp;
    public GameObject obj_petLevelUp;
    public GameObject obj_role;





    public UILabel lab_roleLevel;
    public UILabel lab_roleFriendCount;
    public UILabel lab_rolePetCount;

    public UILabel lab_petStar;



    public UISprite sp_friendCountUp;
    public UISprite sp_petCountUp;
    public UILabel lab_petHP;
    public UILabel lab_petMP;
    public UILabel lab_petSpeed;
    public UILabel lab_petDrawSpeed;
    public UILabel lab_petLevel;

    private PetInfo petInfo;

    public GameObject obj_skills;



    public void InitCelebratePet(ECelebrateType type, PetInfo petInfo)
    {
        // InitCelebrate does not read petInfo, so it can run before the field is stored; passing
        // roleLevelUp here shows the role panel with no fields filled.
        InitCelebrate(type);
        this.petInfo = petInfo;

        switch (type)
        {
            case ECelebrateType.petLevelUp:
                IninPetLevleUp();
                break;
            case ECelebrateType.petStarUp:
                InitPetStarUp();
                break;
        }

    }

    private void InitCelebrate(ECelebrateType type)
    {
        PlayEffect();

        switch (type)
        {
            case ECelebrateType.roleLevelUp:
                obj_petStarUp.SetActive(false);
                obj_petLevelUp.SetActive(false);
                obj_role.SetActive(true);
                break;
            case ECelebrateType.petStarUp:
                obj_petStarUp.SetActive(true);
                obj_petLevelUp.SetActive(false);
                obj_role.SetActive(false);
                break;
            case ECelebrateType.petLevelUp:
                obj_petStarUp.SetActive(false);
                obj_petLevelUp.SetActive(true);
                obj_role.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Meant for roleLevelUp; other types would show a pet panel while only the role labels get
    /// filled.
    /// </summary>
    public void InitCelebrateRole(ECelebrateType type, int level)
    {
        InitCelebrate(type);
        InitRoleUp(level);
    }

    private void InitRoleUp(int roleLevel)
    {
        lab_roleLevel.text = roleLevel.ToString();

        // Compares this level's row with the previous one, so roleLevelTable needs a row for
        // roleLevel - 1; going from a friend count of 20 to 25 shows the up arrow.
        int beforeUpFriendCount = GameTables.roleLevelTable.Get(roleLevel - 1).FriendCount;
        int currFriendCount = GameTables.roleLevelTable.Get(roleLevel).FriendCount;

        if (currFriendCount > beforeUpFriendCount)
        {
            sp_friendCountUp.gameObject.SetActive(true);
        }
        else
        {
            sp_friendCountUp.gameObject.SetActive(false);
        }

        int beforeUpPetCount = GameTables.roleLevelTable.Get(roleLevel - 1).PetCount;
        int currPetCount = GameTables.roleLevelTable.Get(roleLevel).PetCount;

        // An equal pet count hides the arrow; the arrow shows only on a real increase.
        if (currPetCount > beforeUpPetCount)
        {
            sp_petCountUp.gameObject.SetActive(true);
        }
        else
        {
            sp_petCountUp.gameObject.SetActive(false);
        }

        lab_roleFriendCount.text = currFriendCount.ToString();
        lab_rolePetCount.text = currPetCount.ToString();
    }

    private void InitPetStarUp()
    {
        lab_petStar.text = petInfo.StarLevel.ToString();

        // Inactive slots are included so they can be reused; slots beyond the pet's skill count
        // are hidden.
        PetSkillInCelebrate[] skills = obj_skills.GetComponentsInChildren<PetSkillInCelebrate>(true);
        for (int i = 0; i < skills.Length; i++)
        {
            if (i < petInfo.SkillList.Count)
            {
                skills[i].InitPetSkillInCelebrate(petInfo.SkillList[i],petInfo);
                skills[i].gameObject.SetActive(true);
            }
            else
            {
                skills[i].gameObject.SetActive(false);
            }
        }

    }

    private void IninPetLevleUp()
    {
        lab_petLevel.text = petInfo.level.ToString();
        lab_petHP.text = petInfo.Hp.ToString();
        lab_petMP.text = petInfo.Mp.ToString();
        lab_petDrawSpeed.text = petInfo.DrawSpeed.ToString();
        lab_petSpeed.text = petInfo.MoveSpeed.ToString();
    }

    private void PlayEffect()
    {
        // Emission stops after one second through the delayed StopEffect call.
        particle.emit = true;
        Invoke("StopEffect", 1);
    }

    private void StopEffect()
    {
        particle.emit = false;
    }



    private void OnCommitClick()
    {
        // The popup is hidden rather than unloaded, so it can be initialised and shown again.
        MonoSingleton<UIManager>.Instance.HideUI("UI_Celebrate");
    }
}
