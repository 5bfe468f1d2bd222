/*
 * DNS and IP-string helpers. GetIpByAddress resolves a host name to the text of its first address.
 * AddressIsIp decides whether a string already looks like an IPv4 address.
 */
using System.Net;
using System.Net.Sockets;

/// <summary>
/// 域名IP转换
/// </summary>
public class DnsAddress
{
    /// <summary>
    /// 通过域名解析IP.
    /// </summary>
    /// <param name="address"></param>
    /// <returns></returns>
    public static bool GetIpByAddress(string address, out string ip)
    {
        ip = "0.0.0.0";
        IPHostEntry hostInfo;
        try
        {
            hostInfo = Dns.GetHostEntry(address);
        }
        catch (SocketException)
        {
            return false;
        }
        if (null != hostInfo && hostInfo.AddressList.Length != 0)
        {
            // The first address is returned, which may be IPv6.
            ip = hostInfo.AddressList[0].ToString();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检测传入的数据是否为IP.
    /// </summary>
    /// <param name="address"></param>
    /// <returns></returns>
    public static bool AddressIsIp(string address)
    {

        string[] ipArr = address.Split('.');
        if (ipArr.Length != 4)
        {
            return false;
        }
        int num = 0;
        if (int.TryParse(ipArr[3], out num))
        {
            return true;
        }
        return false;
    }
}
