/*
 * Fills one skill row with its current bonus, the gain to the next level, a level progress bar,
 * and a background that marks the target row.
 */
using UnityEngine;

public class ItemRollSkill : MonoBehaviour {
	private const string NOT_TARGET_BG = "dating_paimingdikuang";
	private const string IS_TARGET_BG = "dating_paimingdikuang_ziji";

	public UILabel lab_nowValue;
	public UILabel lab_addValue;
	public UILabel lab_des;
	public UISprite sp_skillIcon;
	public UISlider slider_level;
	public UISprite sp_bg;

	private bool isTarget;

	private string color_green="[94f806]";
	private string color_orange="[fb9306]";

	
	public void InitItemRoleSkill(string iconName,string des,float nowValue,float nextValue,int nowLevel,int maxLevel,bool isTarget)
	{
		lab_nowValue.text=nowValue*100+"%";
		// Values arrive as fractions: now 0.12 and next 0.15 give "12%" and "+3.0%", and level 3
		// of 10 sets the slider to 0.3.
		string addV=((nextValue-nowValue)*100).ToString("0.0");
		lab_addValue.text="+"+addV+"%";
		sp_skillIcon.spriteName=iconName;
		slider_level.sliderValue=(float)nowLevel/(float)maxLevel;
		lab_des.text=des;

		if(isTarget)
		{
			sp_bg.spriteName=IS_TARGET_BG;
		}
		else
		{
			sp_bg.spriteName=NOT_TARGET_BG;
		}
	}

}
