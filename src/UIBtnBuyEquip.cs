/*
 * Switches a buy button between its normal and disabled look and turns its BoxCollider on or off
 * to match, so a disabled button takes no clicks; the GameObject must carry a BoxCollider.
 */
using UnityEngine;

public class UIBtnBuyEquip : MonoBehaviour
{
    public GameObject obj_spNormals;
    public GameObject obj_spInActive;

    public void CanBuy(bool canUse)
    {
        BoxCollider bc = gameObject.GetComponent<BoxCollider>();
        if (canUse)
        {
            obj_spNormals.SetActive(true);
            obj_spInActive.SetActive(false);
            bc.enabled = true;
        }
        else
        {
            obj_spNormals.SetActive(false);
            obj_spInActive.SetActive(true); 
            bc.enabled = false;
        }
    }
}
