using UnityEngine;
using System;
using DevelopEngine;

/// <summary>
/// 帮助表
/// </summary>
public class HelpTable : DataForm<HelpTemplate>
{
}

/// <summary>
/// 帮助
/// </summary>
[Serializable]
public class HelpTemplate : BaseData
{

	/// <summary>
	/// 问题
	/// </summary>
	public string question = "none";

	/// <summary>
	/// 回答
	/// </summary>
	public string answer = "none";


}
