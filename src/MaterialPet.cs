/*
 * Upgrade-material pet that adds nothing to the base pet state built from the record.
 */
using UnityEngine;

/// <summary>
/// 升级用，只有经验，因为由一个宠物升到另外一个宠物，继承下来经验。
/// </summary>
public class MaterialPet : PetSystem
{
    public MaterialPet(MsgDefine.Struct_PetInfo petInfo) : base(petInfo)
    {
    }
}
