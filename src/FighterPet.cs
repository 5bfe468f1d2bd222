/*
 * Builds a combat pet from a server pet record, adding to the base pet state a PetAttribute built
 * from HP, MP, move and draw speed, plus its own copy of the skill map.
 */
using System.Collections.Generic;

/// <summary>
/// 出战宠物。出战宠物和普通宠物不同点在于
/// 1.因为出战宠物作为战斗武器，所以具有血量。
/// 2.因为出战宠物战斗时候，需要画线才能让宠物移动起来，所以要画线速度。又因为画线是耗费魔法值的，所以要注意魔法恢复速度。
/// 3.因为出战宠物战斗对象是怪物，而怪物可以有不同的种族，所以针对不同的怪物会有专门的技能。 比如：克制人形怪物的主宰法力，
/// 克制飞行怪物的定身技能，克制其他种族怪物的毒性发作。 
/// </summary>
public class FighterPet : PetSystem
{
	protected PetAttribute m_petAttribute;
	protected Dictionary<int, float> m_petSkills = new Dictionary<int, float>();

	public FighterPet(MsgDefine.Struct_PetInfo petInfo) : base(petInfo)
	{
		m_petAttribute = new PetAttribute(petInfo.hp, petInfo.mp, petInfo.movespeed, petInfo.drawspeed);

		m_petSkills.Clear();
		foreach (var pair in petInfo.skills)
		{
			// Dictionary.Add throws if two pairs share a skill id.
			m_petSkills.Add(pair.Key, pair.Value);
		}
	}
}
