/*
 * Pops a description at a given position and sizes the background sprite to the label plus 40 wide
 * and 28 high.
 */
using UnityEngine;

public class UIPopBox : DevelopEngine.UIBase
{
	public UILabel lab_des;
	public GameObject obj_des;
	public UISprite sp_bg;
	public void ShowDes(Vector3 pos,string labDes){
		obj_des.transform.localPosition=pos;
		lab_des.text=labDes;
		AdjuestSpHeight();
		SetVisible(true);
	}

	private void AdjuestSpHeight(){
		sp_bg.transform.localScale=new Vector3(ToolsBasic.GetLabelWidth(lab_des)+40,ToolsBasic.GetLabelHeight(lab_des)+28,0);
	}
}
