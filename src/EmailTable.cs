using UnityEngine;
using System;
using DevelopEngine;

/// <summary>
/// 邮件表
/// </summary>
public class EmailTable : DataForm<EmailTemplate>
{
	/// <summary>
	/// EmailTemplate.EmailType stores these as a plain int, so a row can hold a value outside 0 and
	/// 1; such a row matches neither member.
	/// </summary>
	public enum EEmailType
	{
		/// <summary>
		/// 纯内容
		/// </summary>
		EEmailType_Content = 0,
		/// <summary>
		/// 带物品
		/// </summary>
		EEmailType_Item = 1,
	}
}

/// <summary>
/// 邮件
/// </summary>
[Serializable]
public class EmailTemplate : BaseData
{
	/// <summary>
	/// 邮件类型
	/// EmailTable.EEmailType
	/// </summary>
	public int EmailType;
	/// <summary>
	/// 邮件内容
	/// </summary>
	public string Content = "none";
	/// <summary>
	/// 奖赏金币
	/// </summary>
	public int Glod = 0;
	/// <summary>
	/// 奖赏钻石
	/// </summary>
	public int Stone = 0;
	/// <summary>
	/// 奖赏物品
	/// </summary>
	public int ItemId = 0;
	/// <summary>
	/// 奖赏物品数量
	/// </summary>
	public int ItemCount = 0;
}



/// <summary>
/// 表情表
/// </summary>
public class EmotionTable : DataForm<EmotionTemplate>
{
}

/// <summary>
/// 表情
/// </summary>
[Serializable]
public class EmotionTemplate : BaseData
{


	/// <summary>
	/// 显示名字
	/// </summary>
	public string iconName = "none" ;

    /// <summary>
    /// 客户端显示标识符
    /// </summary>
    public string sendCode = "&";

    /// <summary>
    /// 在表情界面的显示位置
    /// </summary>
    public int posInUI;

}
