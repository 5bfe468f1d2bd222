/*
 * Fills the pet main UI's material panel with one big list item per material id that the player's
 * item system returns. Slots beyond that count are hidden, and the panel's UIGrid is then told to
 * reposition.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DevelopEngine;

public class ItemMetMgr
{
    private UIPetMain uiPetMain;
    private List<int> meterialIds;
    public void InitItemMetMgr(UIPetMain uiPetMain)
    {
        if(meterialIds==null)
        {
            meterialIds=new List<int>();
        }
        else
        {
            meterialIds.Clear();
        }
        this.uiPetMain = uiPetMain;
        meterialIds = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetMyMeterialItemIdList();
        MetMgrListItemBig[] itemBigs = uiPetMain.panel_meterial.GetComponentsInChildren<MetMgrListItemBig>(true);
        for (int i = 0; i < itemBigs.Length; i++)
        {
            // Slot i shows the i-th id. With 3 ids and 5 slots, slots 3 and 4 are deactivated.
            if (i < meterialIds.Count)
            {
                itemBigs[i].InitItemBig(meterialIds[i],this.uiPetMain.panel_meterial);
                itemBigs[i].gameObject.SetActive(true);
            }
            else
            {
                itemBigs[i].gameObject.SetActive(false);
            }
        }
        uiPetMain.panel_meterial.GetComponent<UIGrid>().repositionNow = true;
    }
}
