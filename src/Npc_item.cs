/*
 * Turns an item NPC into a one-shot pickup: when a side claims it, the item takes effect and the
 * NPC object is hidden.
 */
using UnityEngine;
/// <summary>
/// 道具脚本
/// </summary>
public class Npc_item : Npc_base 
{
    public override void Init(uint uid, NpcTemplate template, int skillLevel, ECAMP camp, Npc_Manager manger)
    {
        base.Init(uid, template, skillLevel, camp,manger);
    }

    public override void HoldInShape(ECAMP camp) 
    {
        base.HoldInShape(camp);

        PlayAttackSound();

        // JinBi items give gold equal to the item's effect value to the claiming camp and, in a
        // native fight, also count it as collected gold.
        if (Template.ScriptName == "JinBi")
        {
            Item_base item = Item_base.CreateItem(Template.ItemId, 1);
            UIInGameNew inGame = DevelopEngine.MonoSingleton<DevelopEngine.UIManager>.Instance.GetUI<UIInGameNew>("UI_InGame");
            inGame.AddGold(camp, (int)item.Template.EffectValue);

            NativeFighter natitve = FighterManager.CurrFighter as NativeFighter;
            if (natitve != null)
            {
                natitve.AddCollectionGold((int)item.Template.EffectValue);
            }
        }
        else
        {           
            Item_base item = Item_base.CreateItem(Template.ItemId, 1);
            // Other items are used on the claiming side's pet: blue uses the main pet, and any
            // other camp uses the opposing one.
            if (camp == ECAMP.ECAMP_BLUE)
            {
                item.Use(m_manager.CurrFighter.MainCtl.gameObject);
            }
            else
            {
                item.Use(m_manager.CurrFighter.OtherCtl.gameObject);               
            }
        }

        // Hiding the object stops its Update, but it stays in the manager's dictionary and counts.
        gameObject.SetActive(false);
    }
}
