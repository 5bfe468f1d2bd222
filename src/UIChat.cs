using DevelopEngine;

/// <summary>
/// Hall chat screen: world chat, or a private chat with one player.
/// </summary>
public class UIChat : UIBase
{
	public void InitUIChat(EChatMsgType type, string nickName = null, uint userId = 0) { throw new System.NotImplementedException(); }
}
