/*
 * Turns server pet records into PetInfo display objects and files them into a role's four pet
 * lists, and looks up, removes and resets feed counts for pets in the player role held by the
 * GameInfo singleton. AddPet fills each PetInfo from the record, copies static fields from the pet
 * table, derives the remaining feed cooldown, then sorts the pet into the combat or material list
 * of either the player or a friend. It remembers the role it last filled, so GetCurrPetInfo can
 * resolve that role's TargetPet uid.
 */
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

/// <summary>
/// 装配宠物界面，显示用。
/// </summary>
public class PetMgr
{
	private bool isTargetPet;
    /// <summary>
    /// Role from the latest AddPet call; until then it is null and GetCurrPetInfo returns null.
    /// </summary>
    private RoleNew m_role;
    public PetMgr()
    {
    }

    public void AddPet(List<MsgDefine.Struct_PetInfo> Pets, RoleNew role, bool isMinePet)
    {
        // Friend lists are cleared so each call replaces the shown friend's pets. Own-pet calls
        // only append, so sending the same records twice lists them twice.
        if (!isMinePet)
        {
            role.Friend_pet_fight.Clear();
            role.Friend_pet_meterial.Clear();
        }

		m_role = role;

        foreach (var item in Pets)
        {
            PetInfo temPet = new PetInfo();
            temPet.uid = item.uid;
            temPet.petid = item.petid;
            temPet.level = item.level;
            temPet.StarLevel = item.starLevel;
            // Max level comes from the star table row for the pet's star level.
            temPet.MaxLevel = GameTables.petStarTable.Get(temPet.StarLevel).MaxLevel;
            temPet.exp = item.exp;
            temPet.startHp = item.hp;
            temPet.startMp = item.mp;
            temPet.startMovespeed = item.movespeed;
            temPet.startDrawspeed = item.drawspeed;
            temPet.mpSpeed = item.mpSpeed;
            temPet.Skills = item.skills;
            temPet.SetSkillList();
            temPet.FeedCount = item.FeedCount;
            temPet.LastFeedTime = item.LastFeedTime;
            // Table data has to be loaded before the cooldown step below, which reads DayFeedCd
            // from it.
            temPet = LoadTemDate(temPet);
            // Remaining cooldown seconds, worked out from the last feed time and the table's
            // per-day feed cooldown.
            temPet.CDTimeSecond = ToolsBasic.GetCDSecondRemain(temPet.LastFeedTime, temPet.DayFeedCd);
            AddPetInRole(temPet, role, isMinePet);
        }
        // Set once after the whole batch, even when the list is empty.
        MonoSingleton<PetInfoSys>.Instance.StartCount = true;
    }

    private void AddPetInRole(PetInfo pet, RoleNew role, bool isMinePet)
    {
        if (isMinePet)
        {
            // A pet whose table combat type is neither combat nor material goes into no list.
            switch ((EPetCombatType)GameTables.petTable.Get(pet.petid).PetCombatType)
            {
                case EPetCombatType.EPetCombat_Combat:
                    role.Pet_fight.Add(pet);
                    break;
                case EPetCombatType.EPetCombat_Material:
                    role.Pet_meterial.Add(pet);
                    break;
            }
        }
        else
        {
            switch ((EPetCombatType)GameTables.petTable.Get(pet.petid).PetCombatType)
            {
                case EPetCombatType.EPetCombat_Combat:
                    role.Friend_pet_fight.Add(pet);
                    break;
                case EPetCombatType.EPetCombat_Material:
                    role.Friend_pet_meterial.Add(pet);
                    break;
            }
        }
    }

    /// <summary>
    /// 给宠物赋值
    /// </summary>
    private PetInfo LoadTemDate(PetInfo pet)
    {
        PetInfo temPet = pet;
        // Scans every table row, so with no matching ID the pet comes back without table fields,
        // and with several matches the last one wins.
        foreach (var item in GameTables.petTable.Datas)
        {
            if (item.ID == temPet.petid) 
            {
                temPet.petName = item.Name;
                temPet.description = item.Description;
                temPet.PetType = item.PetType;
                temPet.PetCombatType = item.PetCombatType;
                temPet.MaxStarLevel = item.MaxStarLevel;
                temPet.DayFeedCount = item.DayFeedCount;
                temPet.DayFeedCd = item.DayFeedCd;
                temPet.PetTypeDescription = item.PetTypeDescription;
                temPet.ModelName = item.ModelName;
                temPet.Scale = item.Scale;
                temPet.UiIcoName = item.UiIcoName;
                temPet.CombatIcoName = item.CombatIcoName;
            }
        }
        return temPet;
    }

	/// <summary>
	/// 根据UID查找
	/// </summary>
	public PetInfo GetPetInfo(long petUid)
	{
		// Returns a new empty PetInfo rather than null when no list holds the uid. If several
		// lists hold it, the match from the later list wins, in the order own combat, own
		// material, friend combat, friend material.
		PetInfo afindPet = new PetInfo();
		foreach (PetInfo item in Singleton<GameInfo>.Instance.PlayerRole.Pet_fight)
		{
			if (petUid == item.uid)
			{
				afindPet = item;
			}
		}
		foreach (PetInfo item in Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial)
		{
			if (petUid == item.uid)
			{
				afindPet = item;
			}
		}
		foreach (PetInfo item in Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_fight)
		{
			if (petUid == item.uid)
			{
				afindPet = item;
			}
		}
		foreach (PetInfo item in Singleton<GameInfo>.Instance.PlayerRole.Friend_pet_meterial)
		{
			if (petUid == item.uid)
			{
				afindPet = item;
			}
		}
		return afindPet;
	}

    /// <summary>
    /// 找到宠物并删除
    /// </summary>
    /// <param name="petUids"></param>
    public void DeletePet(List<long> petUids) 
    {
        RoleNew roleNew = Singleton<GameInfo>.Instance.PlayerRole;
        foreach (var uid in petUids)
        {
            // Iterating backwards keeps the remaining indices valid after RemoveAt. Only the
            // player's own combat and material lists are searched, and every entry with the uid is
            // removed.
            for (int i = roleNew.Pet_fight.Count - 1; i >= 0; i--)
            {
                if (uid == roleNew.Pet_fight[i].uid)
                {
                    roleNew.Pet_fight.RemoveAt(i);
                }
            }
            for (int i = roleNew.Pet_meterial.Count - 1; i >= 0 ; i--)
            {
                if (uid == roleNew.Pet_meterial[i].uid)
                {
                    roleNew.Pet_meterial.RemoveAt(i);
                }
            }
        }
    }

	/// <summary>
	/// 当前宠物
	/// </summary>
	public PetInfo GetCurrPetInfo()
	{
		if (m_role != null)
		{
			// The remembered role's TargetPet is resolved against the player role's lists, which
			// include the friend lists.
			PetInfo al = GetPetInfo(m_role.TargetPet);
			return al;
		}
		return null;
	}

    /// <summary>
    /// CD后重置宠物喂食
    /// </summary>
    public void ResetAllPetFeedCount() 
    {
        // Only own pets are reset: friend lists are skipped, and nothing happens before a player
        // role exists.
        if (Singleton<GameInfo>.Instance.PlayerRole != null)
        {
            if (Singleton<GameInfo>.Instance.PlayerRole.Pet_fight.Count != 0)
            {
                for (int i = 0; i < Singleton<GameInfo>.Instance.PlayerRole.Pet_fight.Count; i++)
                {
                    Singleton<GameInfo>.Instance.PlayerRole.Pet_fight[i].ResetPetFeedCount();
                }
            }
            if (Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial.Count != 0)
            {
                for (int i = 0; i < Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial.Count; i++)
                {
                    Singleton<GameInfo>.Instance.PlayerRole.Pet_meterial[i].ResetPetFeedCount();
                }
            }
        }
    }
}
