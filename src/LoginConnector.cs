using UnityEngine;
using Development.Network.Tcp;



/// <summary>
/// 登录连接
/// </summary>
public class LoginConnector {
	
}
