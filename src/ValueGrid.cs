/*
 * Shows gold, diamond and exp amounts in a UIGrid, hides the cells whose amount is zero, and
 * shifts the grid sideways so the visible cells stay centred. InitValue counts the non-zero
 * amounts and records the grid's current local position. initView then fills and toggles the
 * cells, asks the grid to reposition, and sets the offset from that count.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValueGrid : MonoBehaviour {
    public UILabel lab_gold;
    public UILabel lab_diamond;
    public UILabel lab_exp;
    public GameObject obj_gold;
    public GameObject obj_diamond;
    public GameObject obj_exp;
    private EValueType valueType;
    /// <summary>
    /// Holds only the non-zero amounts; just its count is used, to choose valueType.
    /// </summary>
    private List<int> valueForCount;
    public Vector3 initPos;
    public void InitValue(int gold, int diamond, int exp) {
        initPos = gameObject.GetComponent<UIGrid>().transform.localPosition;
        valueForCount = new List<int>();
        if(gold!=0) {
            valueForCount.Add(gold);
        }
        if(diamond!=0) {
            valueForCount.Add(diamond);
        }
        if(exp!=0) {
            valueForCount.Add(exp);
        }
        // With all three amounts zero no case matches, so valueType keeps its earlier value, which
        // is oneValue on a new component.
        switch(valueForCount.Count) {
            case 1:
                valueType = EValueType.oneValue;
                break;
            case 2:
                valueType = EValueType.twoValue;
                break;
            case 3:
                valueType = EValueType.threeValue;
                break;
        }
        initView(gold, diamond, exp);
    }

    private void initView(int gold,int diamond,int exp) {
        if(gold!=0) {
            lab_gold.text = gold.ToString();
            obj_gold.SetActive(true);
        }else {
            obj_gold.SetActive(false);
        }
        if(diamond!=0) {
            lab_diamond.text = diamond.ToString();
            obj_diamond.SetActive(true);
        }else {
            obj_diamond.SetActive(false);
        }
        if(exp!=0) {
            lab_exp.text = exp.ToString();
            obj_exp.SetActive(true);
        }else {
            obj_exp.SetActive(false);
        }
        // Requests a re-layout so that the grid packs only the active cells.
        gameObject.GetComponent<UIGrid>().repositionNow = true;
        float cellWith = gameObject.GetComponent<UIGrid>().cellWidth;
        float xPos=0 ;
        // The offset puts the visible cells where three cells would be centred. With cellWidth 200
        // and initPos.x -100, one value gives x 100, two give 0 and three give -100.
        switch(valueType) {
            case EValueType.oneValue:
                xPos = initPos.x + cellWith;
                break;
            case EValueType.twoValue:
                xPos = initPos.x + cellWith/2;
                
                break;
            case EValueType.threeValue:
                xPos = initPos.x;
                break;
        }
        gameObject.transform.localPosition = new Vector3(
             xPos,
            initPos.y,
            initPos.z);

    }

    private enum EValueType {
        oneValue=0,
            twoValue,
            threeValue
    }
}
