/*
 * Fills one NPC slot of the busy screen's level introduction with that NPC's combat icon and
 * description, looked up by template id.
 */
using UnityEngine;
using DevelopEngine;

public class UIBusyIntroduceNPC : MonoBehaviour
{
    public UISprite sp_npc;
    public UILabel lab_des;



    public void InitIntroduceNPC(int npcTemId)
    {
        NpcTemplate template = GameTables.npcTable.Get(npcTemId);

        sp_npc.spriteName = template.CombatIcoName;
        lab_des.text = template.Description;
    }

}
