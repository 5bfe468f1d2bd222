/*
 * Sets a message-box button's label and switches between two layout objects by the label's length.
 */
using UnityEngine;

public class MessageBoxBtn : MonoBehaviour {
	public GameObject obj_fourType;
	public GameObject obj_twoType;
	public UILabel lab_content;


	public void setText(string text)
	{
		lab_content.text = text;
		int lengh=text.Length;
		// Text of 1 or 2 characters shows obj_twoType and 3 or more shows obj_fourType; empty text
		// matches neither branch, so the layouts stay as they were.
		if(lengh>0&&lengh<=2){
			obj_fourType.SetActive(false);
			obj_twoType.SetActive(true);
		}else if(lengh>2){
			obj_twoType.SetActive(false);
			obj_fourType.SetActive(true);
		}
	}
}
