using UnityEngine;

namespace Umeng
{
	/// <summary>
	/// 虚拟币消费
	/// </summary>
	/// <param name="fromType">充值渠道</param>
	public enum PaySource {
		/// <summary>
		/// Starting at 1 makes each value equal its position: Paypal is 8 and Source20 is 20. No
		/// member is 0.
		/// </summary>
		AppStore = 1,       ///< AppStore
		支付宝,             ///< 支付宝,
		网银,               ///< 网银,
		财付通,             ///< 财付通,
		移动,               ///< 移动,
		联通,               ///< 联通,
		电信,               ///< 电信,
		Paypal,             ///< Paypal,
		Source9,
		Source10,
		Source11,
		Source12,
		Source13,
		Source14,
		Source15,
		Source16,
		Source17,
		Source18,
		Source19,
		Source20,
	}
}
