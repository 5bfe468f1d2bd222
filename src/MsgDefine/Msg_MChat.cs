/*
 * Defines chat messages. Struct_Chat is a headerless IMsg record, and the MsgBase messages carry
 * it either singly or as a list after their header. Sn and Usn on each type handle the fields in
 * one fixed order, and both sides must share that order.
 */
using Development.Network;
using System;
using System.Collections.Generic;

namespace MsgDefine
{
    public class Struct_Chat : IMsg
    {
        public int MsgType;           // 消息类型
        public uint SendUserId;       // 发送者
        public string SendNickName = "none";  // 发送者昵称
        public uint RecvUserId;       // 接收者
        public string Message = "none";       // 内容
        public int Sex;                // 性别
        public Int64 Time;             // 时间戳
        public Struct_Chat()
        {
        }
        /// <summary>
        /// There is no WriteHead here: as a nested record, only its seven fields are written, in
        /// declaration order, and Usn reads them back in that same order.
        /// </summary>
        public override void Sn(MsgSn sn) { sn.Write(MsgType).Write(SendUserId).Write(SendNickName).Write(RecvUserId).Write(Message).Write(Sex).Write(Time); }
        public override void Usn(MsgUsn usn) { usn.Read(ref MsgType).Read(ref SendUserId).Read(out SendNickName).Read(ref RecvUserId).Read(out Message).Read(ref Sex).Read(ref Time); }
    }

    public class Msg_c2s_s2c_Chat : MsgBase
    {
        public Msg_c2s_s2c_Chat() { msgID = 10009; }

        public Struct_Chat NormalChat = new Struct_Chat();         // 普通聊天

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write<Struct_Chat>(NormalChat);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read<Struct_Chat>(ref NormalChat);
        }
    }

    public class Msg_c2s_RequstCacheChatMsg : MsgBase
    {
        public Msg_c2s_RequstCacheChatMsg() { msgID = 30001; }
        override public void Sn(MsgSn sn)
        {
            // Carries nothing beyond the header, so Sn writes only WriteHead and Usn defers to
            // MsgBase.
            WriteHead(sn);
        }
        override public void Usn(MsgUsn usn)
        {
            base.Usn(usn);
        }
    }

    public class Msg_s2c_WorldChatMsgs : MsgBase
    {
        public Msg_s2c_WorldChatMsgs() { msgID = 15013; }
        public List<Struct_Chat> chatMsgs = new List<Struct_Chat>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write<Struct_Chat>(chatMsgs);
        }
        override public void Usn(MsgUsn usn)
        {
            // The existing chatMsgs list is passed in rather than assigned, so it must be non-null
            // before Usn runs; its initializer ensures that.
            usn.Read<Struct_Chat>(chatMsgs);
        }
    }
    
}
