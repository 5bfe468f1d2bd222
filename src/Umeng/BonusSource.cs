using UnityEngine;

namespace Umeng
{
	/// <summary>
	/// 虚拟币消费
	/// </summary>
	/// <param name="fromType">赠送来源</param>
	public enum BonusSource {                                           
        /// <summary>
        /// 玩家赠送
        /// </summary>
		玩家赠送 = 1,			///< 玩家赠送
		/// <summary>
		/// Counting from the explicit 1, Source2 is 2 and Source10 is 10. No member is 0, so the
		/// default value is unnamed.
		/// </summary>
		Source2,
		Source3,
		Source4,
		Source5,
		Source6,
		Source7,
		Source8,
		Source9,
		Source10,
	}
}
