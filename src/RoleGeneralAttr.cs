public class RoleGeneralAttr
{
	/// <summary>
	/// 角色升级加成属性类型
	/// </summary>
	protected EGeneralAttrType m_generalAttrType;

	/// <summary>
	/// 角色升级加成属性值
	/// </summary>
	protected int m_generalAttrValue;
	
	public RoleGeneralAttr()
	{
		
	}

	/// <summary>
	/// 获取升级加成属性
	/// </summary>
	public int GeneralAttrAddition( )
	{
		SetGeneralAttrAddition();
		return m_generalAttrValue;
	}
	
	protected virtual void SetGeneralAttrAddition()
	{
		
	}
}
