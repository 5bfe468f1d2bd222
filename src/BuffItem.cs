/*
 * One buff slot whose sprite shows the icon named by InitBuff.
 */
using UnityEngine;

public class BuffItem : MonoBehaviour 
{
	public UISprite sp_buffIcon;
	public int BuffTemId;
	
	public void InitBuff(string buffIconName)
	{
		sp_buffIcon.spriteName = buffIconName;
	}
}
