/*
 * Defines the MsgBase messages for the challenge exchange. Each constructor sets the msgID, and
 * each pair of Sn and Usn overrides handles the same fields in the same order. Sn begins with
 * WriteHead and then chains Write calls. Usn starts directly at the first field and reads no
 * header. A uint challengeId recurs in most of the later messages.
 */
using Development.Network;
namespace MsgDefine
{
    public class Msg_c2s_RequstChallenge : MsgBase
    {
        /// <summary>
        /// The constructor sets only msgID. The IDs in this file are distinct: 5011 to 5016, and
        /// 5019.
        /// </summary>
        public Msg_c2s_RequstChallenge() { msgID = 5011; }
        public uint target;

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(target);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref target);
        }
    }
    public class Msg_s2c_ResponseCanChallenge : MsgBase
    {
        public Msg_s2c_ResponseCanChallenge() { msgID = 5012; }
        public uint challengeId;
        public int challengeRet;
        public uint taretUserid;
        /// <summary>
        /// Starts as "none" rather than null, so a message sent without setting the nickname still
        /// has a string to write.
        /// </summary>
        public string targetNickName = "none";
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(challengeId).Write(challengeRet).Write(taretUserid).Write(targetNickName);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref challengeId).Read(ref challengeRet).Read(ref taretUserid).Read(out targetNickName);
        }
    }
    public class Msg_s2c_RequstChallenge : MsgBase
    {
        public Msg_s2c_RequstChallenge() { msgID = 5013; }
        public uint challengeId;
        public uint requstUserid;
        /// <summary>
        /// Has no initializer, so it is null until it is assigned before Sn runs.
        /// </summary>
        public string requstNickName;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(challengeId).Write(requstUserid).Write(requstNickName);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref challengeId).Read(ref requstUserid).Read(out requstNickName);
        }
    }
    public class Msg_c2s_s2c_ResponseChallenge : MsgBase
    {
        public Msg_c2s_s2c_ResponseChallenge() { msgID = 5014; }
        public uint challengeId;
        public uint responseUserid;
        public int responseChallengeRet;
        public string responseNickName = "none";
        override public void Sn(MsgSn sn)
        {
            // The wire order is challengeId, responseUserid, responseNickName, then
            // responseChallengeRet, which differs from the field declaration order. Usn mirrors
            // it, and reordering only one side would shift every later read.
            WriteHead(sn).Write(challengeId).Write(responseUserid).Write(responseNickName).Write(responseChallengeRet);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref challengeId).Read(ref responseUserid).Read(out responseNickName).Read(ref responseChallengeRet);
        }
    }

    public class Msg_c2s_RequstCancelChallenge : MsgBase
    {
        public Msg_c2s_RequstCancelChallenge() { msgID = 5015; }
        public uint challengeId;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(challengeId);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref challengeId);
        }
    }
    public class Msg_s2c_ResponseCancelChallenge : MsgBase
    {
        public Msg_s2c_ResponseCancelChallenge() { msgID = 5016; }
        public uint challegeid;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(challegeid);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref challegeid);
        }
    }

    public class Msg_c2s_RequstChallengePrepareFinish : MsgBase
    {
        public Msg_c2s_RequstChallengePrepareFinish() { msgID = 5019; }
        public uint challegeid;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(challegeid);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref challegeid);
        }
    }

}
