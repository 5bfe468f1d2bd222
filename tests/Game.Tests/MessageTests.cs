using System;
using Development.Network;
using DevelopEngine.Network;
using MsgDefine;
using Xunit;

public class MessageTests
{
    [Fact]
    public void LoginRequestReadsBackThroughTheHttpFraming()
    {
        // Built and framed as LoginMsgLoop.LoginGame and SendMsg do it.
        MsgUserLogin msg = new MsgUserLogin();
        msg.userName = "alice";
        msg.password = MD5Common.GetMd5Hash("secret" + "void");
        msg.mei = "imei-1";
        MsgSn sn = new MsgSn(1024);
        msg.Sn(sn);
        uint len = sn.CalcLen();
        byte[] data = new byte[len];
        Array.Copy(sn.GetMsg().ToArray(), data, len);

        MsgStruct ms = NetWorkHelper.GetMsgStruct(data, 0);
        Assert.Equal(len, ms.msgLen);
        Assert.Equal((uint)EMsgID.EmsgID_UserLogin, ms.msgID);
        MsgUserLogin back = new MsgUserLogin();
        back.Usn(new MsgUsn(ms.msgBody));
        Assert.Equal("alice", back.userName);
        Assert.Equal(msg.password, back.password);
        Assert.Equal("imei-1", back.mei);
    }
}
