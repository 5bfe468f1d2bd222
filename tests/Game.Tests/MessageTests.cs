/*
 * Checks the message layer without a game host. The first test serializes a login request into a
 * MsgSn buffer, keeps only the computed length and parses it back through
 * NetWorkHelper.GetMsgStruct and MsgUsn. The second test listens on a loopback port, connects a
 * GameConnector to it and writes a large role frame and a small gold frame in a single write. It
 * then checks that both come out of the shared GameMsgQueue whole and in order.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Development.Network;
using Development.Network.Tcp;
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
        // The buffer is larger than the message; CalcLen gives the bytes actually written, and
        // only those are copied into data.
        MsgSn sn = new MsgSn(1024);
        msg.Sn(sn);
        uint len = sn.CalcLen();
        byte[] data = new byte[len];
        Array.Copy(sn.GetMsg().ToArray(), data, len);

        // The frame's msgLen must equal the full serialized length, so the recorded length covers
        // the whole frame.
        MsgStruct ms = NetWorkHelper.GetMsgStruct(data, 0);
        Assert.Equal(len, ms.msgLen);
        Assert.Equal((uint)EMsgID.EmsgID_UserLogin, ms.msgID);
        MsgUserLogin back = new MsgUserLogin();
        back.Usn(new MsgUsn(ms.msgBody));
        Assert.Equal("alice", back.userName);
        Assert.Equal(msg.password, back.password);
        Assert.Equal("imei-1", back.mei);
    }

    [Fact]
    public void GameConnectorQueuesAMessageLargerThanItsSplitBufferAndTheOneAfterIt()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
        // connect.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        if (MsgLoop.Heart == null) MsgLoop.Heart = new HeartJump(); // the close path clears its flag
        GameConnector connector = new GameConnector();
        // 16384 is smaller than the roughly 24 KB role frame, so the connector has to join several
        // reads into one message.
        connector.InitNetWork(0, 16384, EmsgFrom.EmsgFrom_Game);
        connector.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            Msg_d2s_s2d_s2c_RoleInfo role = new Msg_d2s_s2d_s2c_RoleInfo();
            for (int i = 0; i < 1500; i++) role.Items.Add(new Struct_Item { uid = i, tempid = 201, count = 1 }); // about 24 KB
            byte[] big = GameServer.Wire.Encode(role), small = GameServer.Wire.Encode(new Msg_s2c_UpdateGold { Gold = 5 });
            byte[] both = new byte[big.Length + small.Length];
            big.CopyTo(both, 0);
            small.CopyTo(both, big.Length);
            // Both frames go out in one write, so the end of the large frame and the start of the
            // small one can arrive in the same read.
            peer.GetStream().Write(both, 0, both.Length);
            // Polls for up to 100 × 50 ms, five seconds; a timeout does not fail here, the
            // dequeues below do.
            for (int t = 0; t < 100 && GameMsgQueue.Instance.Count < 2; t++) Thread.Sleep(50);
            // The queue is a shared instance, so its entries are still there after the connection
            // is closed.
            connector.Close(true);
        }
        listener.Stop();
        Assert.Equal(EConnectRet.EConnect_Success, connector.ConnectRet);
        MsgStruct first = GameMsgQueue.Instance.DeQueue();
        Msg_d2s_s2d_s2c_RoleInfo back = new Msg_d2s_s2d_s2c_RoleInfo();
        back.Usn(new MsgUsn(first.msgBody));
        Assert.Equal(1500, back.Items.Count);
        // The second entry is the small frame, known by its id.
        Assert.Equal(6100u, GameMsgQueue.Instance.DeQueue().msgID);
    }
}
