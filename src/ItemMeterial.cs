/*
 * A selectable material slot. InitMeterial looks up the item template for the given id at this
 * slot's fixed MeterialStar, then shows its icon, star level and owned count and stores a
 * callback. A click passes the star level and the template's EffectValue, truncated to int, back
 * to that callback.
 */
using UnityEngine;
using DevelopEngine;
public class ItemMeterial : MonoBehaviour 
{
    public delegate void ChangeTargetStar(int meterialStar, int exp);
    public UISprite sp_meterial;
    public StarLevelInPetMain obj_starLevel;
    public UILabel lab_count;
    public int MeterialStar;
    public UISprite sp_selected;

    private int meterialId;
    private ItemTemplate itemTem;
    private ChangeTargetStar changeTargetCallBack;

	public void InitMeterial(int MeterialId,bool isTarget,ChangeTargetStar CallBack)
	{
		changeTargetCallBack=CallBack;
        itemTem = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemtemplate(MeterialId, MeterialStar);
		obj_starLevel.InitStarLevle(MeterialStar);
		sp_meterial.spriteName=itemTem.QuickIco;
        lab_count.text = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemCount(itemTem.ID).ToString();
		InitItemSelectedView(isTarget);
	}
	public void InitItemSelectedView(bool isTarget){
		// Only the selection highlight depends on isTarget.
		if(isTarget){
			sp_selected.gameObject.SetActive(true);
		}else{
			sp_selected.gameObject.SetActive(false);
		}
	}
	
	void OnItemClick(){
        if(changeTargetCallBack!=null){
			changeTargetCallBack(MeterialStar, (int)itemTem.EffectValue);	
		}
	}
}
