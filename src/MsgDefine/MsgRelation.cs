/*
 * Defines the login reply, registration request and reply, and offline-friend removal messages.
 * Each class sets its msgID in the constructor. Its Sn writes the header and then its fields. Its
 * Usn reads those same fields back in the same order but reads no header. Any field added to one
 * method must be added at the same position in the other, or every later field is misread.
 */
namespace MsgDefine
{
    using Development.Network;

    public class MsgUserLoginRet : MsgBase
    {
        public uint userid = 0;
        public string userName = "none";/*玩家昵称*/
        /// <summary>
        /// longinRet is third on the wire, after userid and userName. An int read after a string
        /// only lines up if both chains keep that order.
        /// </summary>
        public int longinRet = 0;
        public MsgUserLoginRet()
        {
            msgID = 205;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(userid)
                .Write(userName)
                .Write(longinRet);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref userid)
                .Read(out userName)
                .Read(ref longinRet);
        }
    }

    /// <summary>
    /// Seven fields go out in declaration order, strings by out and ints by ref. Any field the
    /// sender leaves untouched is sent as its initializer, "none" or 0.
    /// </summary>
    public class MsgUserRegister : MsgBase
    {
        public string userName = "none";/*玩家昵称*/
        public string password = "none";/*玩家密码*/
        public int platform = 0;/*平台*/
        public int promotionPlatform = 0;/*推广渠道*/
        public string paltformId = "none";/*平台账号id*/
        public int sex = 0;/*性别*/
        public string email = "none";/*email*/
        public MsgUserRegister()
        {
            msgID = 202;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(userName)
                .Write(password)
                .Write(platform)
                .Write(promotionPlatform)
                .Write(paltformId)
                .Write(sex)
                .Write(email);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(out userName)
               .Read(out password)
               .Read(ref platform)
                .Read(ref promotionPlatform)
               .Read(out paltformId)
               .Read(ref sex)
               .Read(out email);
        }
    }

    public class MsgUserRegisterRet : MsgBase
    {
        public bool IsSuccess = false;/*是否注册成功*/
        public MsgUserRegisterRet()
        {
            msgID = 203;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(IsSuccess);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref IsSuccess);
        }
    }

    /// <summary>
    /// Carries a single uint after the header; if targetid is never set, it is sent as 0.
    /// </summary>
    public class MsgRemoveOffLineFriend : MsgBase
    {
        public uint targetid = 0;
        public MsgRemoveOffLineFriend()
        {
            msgID = 225;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(targetid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref targetid);
        }
    }

}
