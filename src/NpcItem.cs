using UnityEngine;

/// <summary>
/// Npc item.
/// </summary>
public class NpcItem : NpcBase
{
    /// <summary>
    /// Item id.
    /// </summary>
	protected int m_itemId;

	public override void InitNpc (uint id, NpcTemplate template, ECAMP camp)
	{
		base.InitNpc (id, template, camp);
		m_itemId = template.ItemId;
	}
	
	/// <summary>
	/// Ares the arounded.
	/// </summary>
	protected override void Arounded()
	{
		StartCombat();
		if(m_isSelf == false)
		{
			ShowNotice(m_template);
		}
	}

	protected override void InCombat ()
	{
		// Destroyed on the first combat frame after StartCombat, so the item is used once.
		Destroy(this.gameObject);
	}
}
