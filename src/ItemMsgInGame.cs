using UnityEngine;

/// <summary>
/// One message row of the in-match chat.
/// </summary>
public class ItemMsgInGame : MonoBehaviour
{
	public int MsgIndex { get; set; }

	public void InitItem(ChatMSG msg) { throw new System.NotImplementedException(); }
}
