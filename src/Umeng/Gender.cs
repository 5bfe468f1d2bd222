namespace Umeng
{
	/// <summary>
	/// 性别定义
	/// </summary>
	/// <param name="gender">性别类型</param>
	public enum Gender {
		/// <summary>
		/// The values are explicit, so reordering keeps them. Unknown, at 0, is also the default.
		/// </summary>
		Unknown = 0,    ///< 未知
		Male = 1,       ///< 男
		Female = 2      ///< 女
	}
}
