using System;
using UnityEngine;

/// <summary>
/// One emotion button of the in-match chat: the EmotionTable row whose posInUI is this button's
/// position gives its icon and the code a click hands to the callback.
/// </summary>
public class EmotionInGame : MonoBehaviour
{
	public int posInUI;
	public UISprite sp_icon;

	private string sendCode;
	private Action<string> clickCallBack;

	/// <summary>
	/// A button with no row for its position is hidden.
	/// </summary>
	public void InitEmotion(Action<string> clickCallBack)
	{
		this.clickCallBack = clickCallBack;
		sendCode = null;
		foreach (EmotionTemplate row in GameTables.emotionTable.Datas)
		{
			if (row.posInUI == posInUI)
			{
				sendCode = row.sendCode;
				sp_icon.spriteName = row.iconName;
				break;
			}
		}
		gameObject.SetActive(sendCode != null);
	}

	private void OnClick()
	{
		if (clickCallBack != null && sendCode != null)
		{
			clickCallBack(sendCode);
		}
	}
}
