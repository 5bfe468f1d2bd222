public class RoleHideAttr
{
	/// <summary>
	/// 角色升级加成隐藏属性类型
	/// </summary>
	protected EHideAttrType m_hideAttrType;

	/// <summary>
	/// 角色升级加成属性值
	/// </summary>
	protected int m_hideAttrAddition;


	public RoleHideAttr()
	{

	}
	
	/// <summary>
	/// 获取升级加成隐藏属性
	/// </summary>
	public int HideAttrAddition()
	{
		SetHideAttrAddition();
		return m_hideAttrAddition;
	}

	protected virtual void SetHideAttrAddition()
	{
		
	}


}
