using UnityEngine;
using DevelopEngine;

/// <summary>
/// Npc magic.
/// </summary>
public class NpcMagic : NpcBase
{
	/// <summary>
	/// Magic id.
	/// </summary>
	protected int m_itemId;
	
	/// <summary>
	/// True time over being Destroy.
	/// </summary>
	protected bool m_isVaild;
	
	/// <summary>
	/// Maigc over Time.
	/// </summary>
	protected float m_overTime;
	
	
	
	/// <summary>
	/// Release magic.
	/// </summary>
	protected GameObject m_magicObject;
	
	public override void InitNpc (uint id, NpcTemplate template, ECAMP camp)
	{
		base.InitNpc (id, template, camp);
		m_itemId = template.ItemId;
		m_isVaild = false;
		m_npcSkill = MonoSingleton<NpcSkills>.Instance.GetNpcSkill(m_uid);
	}
	
	/// <summary>
	/// Ares the arounded.
	/// </summary>
	protected override void Arounded()
	{
		StartCombat();
		PlayAttackSound();
		// Hides the item once it is used; the cast is still sent by id.
		gameObject.SetActive(false);
		if(m_isSelf == false)
		{
			ShowNotice(m_template);
		}
	}
	
	protected override void InCombat ()
	{
	}
	
	/// <summary>
	/// Gets the battle pet.
	/// </summary>
	/// <returns>The me battle pet.</returns>
	protected PetControlBase GetOpponentPet()
	{
		// Picks the pet by the fighter's camp, not by IsSelf, unlike the base method it hides.
		if(FighterManager.CurrFighter.Camp == ECAMP.ECAMP_BLUE)
		{
			return FighterManager.CurrFighter.MainCtl;
		}
		else
		{
			return FighterManager.CurrFighter.OtherCtl;
		}
	}
	
	/// <summary>
	/// Releases the magic object.
	/// </summary>
	protected virtual void ReleaseMagicObject()
	{
		// Sends the request once and only on the owning side; m_isVaild blocks repeats.
		if(m_isVaild == false && IsSelf == true)
		{
			((GameFighter)FighterManager.CurrFighter).ClientRequestReleaseSKill(m_uid);
			m_CD = m_template.CD;
			m_isVaild = true;
		}
		
	}
}
