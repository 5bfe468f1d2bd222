/*
 * One collapsible help entry whose question row toggles between a collapsed and an expanded state
 * when clicked. InitItemHelp fills the labels first, then sizes the answer background and measures
 * both labels, so the expanded collider size comes from the final text. A click flips isOpen, and
 * UpdateView swaps the title sprite and the BoxCollider's center and size between the recorded
 * initial and expanded values.
 */
using UnityEngine;

public class ItemHelp : MonoBehaviour
{
	private const string NONE_CLICK_TITLE = "bangzhu_weixuanze";
	private const string CLICKED_TITLE = "bangzhu_yixuanze";
	
	public UILabel lab_questionNum;
	
	public UILabel lab_question;
	public UILabel lab_answer;
	
	public UISprite sp_answer;
	public UISprite sp_questionTitle;
	public float answerDownSpace;
	
	private int questionNum;
	
	//BoxCollider调节
	private BoxCollider bx;
	
	private bool isOpen;
	private Vector3 bx_initPos;
	private Vector3 bx_initSize;
	
	private Vector3 bx_adjustPos;
	
	private Vector3 bx_adjustSize;
	

	
	public void InitItemHelp(int quesNum,string question,string answer)
	{
		// The shown number is one more than quesNum, so 0 displays as "1".
		lab_questionNum.text = (quesNum+1).ToString();
		
		lab_question.text = "    "+question;
		
		lab_answer.text = answer;
		
		sp_questionTitle.spriteName = NONE_CLICK_TITLE;
		
		// The collider must exist here, because InitBG reads its center and size straight away.
		bx = gameObject.GetComponent<BoxCollider>();
		AdjustAnswerBG();
		InitBG();
		
		isOpen = false;
		UpdateView();
	
	}
	
	private void InitBG()
	{
		bx_initPos = bx.center;
		bx_initSize = bx.size;
		
		float questionH = ToolsBasic.GetLabelHeight(lab_question)+5;
		float answerH = ToolsBasic.GetLabelHeight(lab_answer)+30;
		
		// Expanded height is question height plus 5 plus answer height plus 30; e.g. heights 40
		// and 70 give a size y of 145 and a center y of -145/2+30 = -42.5, so the box grows
		// downward from the title.
		bx_adjustPos = new Vector3(bx_initPos.x,-(questionH+answerH)/2f+30,bx_initPos.z);
		bx_adjustSize = new Vector3(bx_initSize.x,questionH+answerH,bx_initSize.z);
	}

	
	private void OnItemClick()
	{
		if(isOpen)
		{
			isOpen = false;
		}
		else
		{
			isOpen = true;
		}
		
		UpdateView();
	}
	
	/// <summary>
	/// The collapsed branch restores the collider values recorded in InitBG, so InitBG must have
	/// run before any call.
	/// </summary>
	private void UpdateView()
	{
		if(isOpen)
		{
			sp_questionTitle.spriteName = CLICKED_TITLE;
			
			bx.center = bx_adjustPos;
			bx.size = bx_adjustSize;
		}
		else
		{
			sp_questionTitle.spriteName = NONE_CLICK_TITLE;
			
			bx.center = bx_initPos;
			bx.size = bx_initSize;
		}
		
	}
	
	
	private void AdjustAnswerBG()
	{
		ToolsBasic.SetPicToLabel(null,sp_answer,lab_answer,answerDownSpace);
	}
	
	private void AdjustBx()
	{
		
	}


}
