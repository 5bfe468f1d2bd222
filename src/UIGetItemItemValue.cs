/*
 * Shows items and currency together: it fills the item slots through the inherited InitItem, then
 * the currency row through its ValueGrid.
 */
using UnityEngine;
using System.Collections.Generic;
using DevelopEngine;
using MsgDefine;

public class UIGetItemItemValue : UIGetItemItem {
    public ValueGrid vg;
    public void InitItemValue(int gold, int diamond, int exp, Dictionary<int,int> items) {
        InitItem(items);
        vg.InitValue(gold, diamond, exp);
    }

    /// <summary>
    /// Declares its own close handler with the same name and the same unload as the base class.
    /// </summary>
    private void OnCloseClick() {
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_GetItem");
    }
}
