/*
 * Lays out the items in a reward. It instantiates the item grid prefab under this object, turns
 * each non-zero item id and its count into a MeterialForsev, and hands them in order to the
 * ItemGetMeterial slots found in the prefab. Slots without an item are hidden. UIGetItemItemValue
 * inherits this so it can show items next to currency.
 */
using UnityEngine;
using MsgDefine;
using System.Collections.Generic;
using DevelopEngine;

public class UIGetItemItem : MonoBehaviour {
    private UIPanel panel;
    private ItemGetMeterial[] meterialItems;
    private List<MeterialForsev> meterialList;
    private string objItemPath="Prefab/UI/UIGetItem/obj_GetItem_Item";
    /// <summary>
    /// Each call loads and instantiates a new copy of the prefab under this object, then resets its
    /// local position and scale.
    /// </summary>
    public void InitItem(Dictionary<int,int> items) {
        meterialList = new List<MeterialForsev>();
        
        Object obj = Resources.Load(objItemPath);
        GameObject go = (GameObject)GameObject.Instantiate(obj);
        go.transform.parent = gameObject.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = new Vector3(1, 1, 1);
        // Takes the first UIPanel in the instance, including inactive ones, as the slot container.
        panel = go.GetComponentsInChildren<UIPanel>(true)[0];
        meterialItems=panel.GetComponentsInChildren<ItemGetMeterial>(true);
        foreach(KeyValuePair<int, int> kvP in items) {
            // Entries with item id 0 are skipped. The rest fill slots in dictionary enumeration
            // order.
            if(kvP.Key!=0)
            meterialList.Add(new MeterialForsev(kvP.Key, kvP.Value));
        }
       // If there are more entries than slots, the extra entries are not shown. Filled slots are
       // initialised but not activated here.
       for(int i=0;i<meterialItems.Length;i++) {
           if(i<meterialList.Count) {
                meterialItems[i].InitItem(meterialList[i].ItemId, meterialList[i].Count);
            }
           else
               meterialItems[i].gameObject.SetActive(false);
        }
    }
    protected void OnCloseClick() {
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_GetItem");
    }
    /// <summary>
    /// Holds an item id with its count while InitItem builds the list it gives to the slots.
    /// </summary>
    public class MeterialForsev {
        private int itemId;
        private int count;
        public MeterialForsev(int itemId, int count) {
            this.itemId = itemId;
            this.count = count;
        }
        public int ItemId {
            get { return itemId; }
            set { itemId = value; }
        }
        public int Count {
            get { return count; }
            set { count = value; }
        }
    }
}
