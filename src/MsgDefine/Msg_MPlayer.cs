/*
 * Defines player messages for gold, stone, honor, level, exp and ranking updates, shop listings
 * and purchases, items, pets, mail, visit records and signatures. Each MsgBase subclass sets its
 * msgID in the constructor, writes WriteHead and then its fields in Sn, and reads the same fields
 * in the same order in Usn without a header. StructShopItemInfo, Struct_Email and
 * Struct_VisitRecord are headerless IMsg records that these messages embed through the generic
 * Write<T> and Read<T>, either singly or in lists. The Write or Read overload that runs is chosen
 * by each field's C# type, so both a field's type and its position are part of the layout.
 */
using Development.Network;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MsgDefine
{
    /// <summary>
    /// Carries one int after the header. The stone, honor, level, exp and global ranking updates
    /// below follow the same single-field pattern.
    /// </summary>
    public class Msg_s2c_UpdateGold : MsgBase
    {
        public Msg_s2c_UpdateGold() { msgID = 6100; }
        public int Gold;

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Gold);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Gold);
        }
    }

    public class Msg_s2c_UpdateStone : MsgBase
    {
        public Msg_s2c_UpdateStone() { msgID = 6101; }
        public int Stone;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Stone);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Stone);
        }
    }

    public class Msg_c2s_BindEmail : MsgBase
    {
        public Msg_c2s_BindEmail() { msgID = 2003; }
        public string userName = "none";
        public string passwrod = "none";
        public string email = "none";
        override public void Sn(MsgSn sn)
        {
            // The three strings are written in the order userName, passwrod, email. All three
            // start as "none", so any field left unset is written as that text rather than null.
            WriteHead(sn).Write(userName).Write(passwrod).Write(email);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(out userName).Read(out passwrod).Read(out email);
        }
    }

    /// <summary>
    /// The reply is a single bool, read back by ref like the other value fields.
    /// </summary>
    public class Msg_s2c_BindEmail : MsgBase
    {
        public Msg_s2c_BindEmail() { msgID = 2004; }
        public bool isBindSuccess;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(isBindSuccess);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref isBindSuccess);
        }
    }

    public class Struct_Item : IMsg
    {
        public long uid;      // 物品唯一id
        public int tempid;    // 对应的物品id
        public int count;    // 个数
        public Struct_Item()
        {
        }
        /// <summary>
        /// Has no header of its own; the order is uid as a long, then tempid and count as ints, and
        /// Usn must keep it.
        /// </summary>
        public override void Sn(MsgSn sn) { sn.Write(uid).Write(tempid).Write(count); }
        public override void Usn(MsgUsn usn) { usn.Read(ref uid).Read(ref tempid).Read(ref count); }
    }

    public class Msg_c2s_TryBuyItem : MsgBase
    {
        public Msg_c2s_TryBuyItem() { msgID = 6104; }
        public int ShopId;    // 商品id
        public int Param;     // 参数

        override public void Sn(MsgSn sn)
        {
            // ShopId goes before Param. Msg_s2c_BuyResult also begins with a ShopId.
            WriteHead(sn).Write(ShopId).Write(Param);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref ShopId).Read(ref Param);
        }
    }

    public class Msg_s2c_BuyResult : MsgBase
    {
        public Msg_s2c_BuyResult() { msgID = 6105; }
        public int ShopId;
        public int BuyResult;
        /// <summary>
        /// UpdateCD is a uint, unlike the int fields before it, so both sides use the uint overload
        /// for it; turning it into an int on one side only would change what is read.
        /// </summary>
        public uint UpdateCD;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(ShopId).Write(BuyResult).Write(UpdateCD);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref ShopId).Read(ref BuyResult).Read(ref UpdateCD);
        }
    }

    public class Msg_s2c_ShowBoxItems : MsgBase
    {
        public Msg_s2c_ShowBoxItems() { msgID = 6107; }
        public int Gold;
        public int Stone;
        public int Exp;
        /// <summary>
        /// The dictionary is written last, after the three ints. Usn passes the existing instance
        /// to Read instead of assigning a new one, so the dictionary must be non-null before
        /// decoding.
        /// </summary>
        public Dictionary<int, int> items = new Dictionary<int, int>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Gold).Write(Stone).Write(Exp).Write(items);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Gold).Read(ref Stone).Read(ref Exp).Read(items);
        }
    }

    /// <summary>
    /// A headerless record of seven fields that mixes int, bool, float and uint. Each Read is typed
    /// by the field it fills, so Sn and Usn must match both the order and the types exactly.
    /// </summary>
    public class StructShopItemInfo : IMsg
    {
        public int ShopId;
        public int Price;
        public bool IsPutAway;
        public float Discount;
        public uint SurplusPutAwayTime;
        public uint SurplusDiscountTime;
        public uint CdTime;

        public override void Sn(MsgSn sn) { sn.Write(ShopId).Write(Price).Write(IsPutAway).Write(Discount).Write(SurplusPutAwayTime).Write(SurplusDiscountTime).Write(CdTime); }
        public override void Usn(MsgUsn usn) { usn.Read(ref ShopId).Read(ref Price).Read(ref IsPutAway).Read(ref Discount).Read(ref SurplusPutAwayTime).Read(ref SurplusDiscountTime).Read(ref CdTime); }
    }
    public class Msg_s2c_ShopInfo : MsgBase
    {
        public Msg_s2c_ShopInfo() { msgID = 6103; }
        /// <summary>
        /// CurrTime is an Int64 and comes first after the header, ahead of all six lists.
        /// </summary>
        public Int64 CurrTime;
        /// <summary>
        /// The lists follow CurrTime in the order Eggs, Hots, Gains, Regains, Golds, Pays, and Usn
        /// fills them in that order. Swapping two lists on one side only would load one list's
        /// entries into another.
        /// </summary>
        public List<StructShopItemInfo> Eggs = new List<StructShopItemInfo>();
        public List<StructShopItemInfo> Hots = new List<StructShopItemInfo>();
        public List<StructShopItemInfo> Gains = new List<StructShopItemInfo>();
        public List<StructShopItemInfo> Regains = new List<StructShopItemInfo>();
        public List<StructShopItemInfo> Golds = new List<StructShopItemInfo>();
        public List<StructShopItemInfo> Pays = new List<StructShopItemInfo>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(CurrTime).Write<StructShopItemInfo>(Eggs).Write<StructShopItemInfo>(Hots).Write<StructShopItemInfo>(Gains).Write<StructShopItemInfo>(Regains).Write<StructShopItemInfo>(Golds).Write<StructShopItemInfo>(Pays);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref CurrTime).Read<StructShopItemInfo>(Eggs).Read<StructShopItemInfo>(Hots).Read<StructShopItemInfo>(Gains).Read<StructShopItemInfo>(Regains).Read<StructShopItemInfo>(Golds).Read<StructShopItemInfo>(Pays);
        }
    }

    public class Struct_Email : IMsg
    {
        public long uid;      // 邮件唯一id
        public int emailType;    // 邮件类型
        public int tempId;
        public int IsRead;      // 是否已读
        public string name = "none";    // 邮件发送者
        public string content= "none";    // 邮件内容
        public string createTime = "none";    // 邮件发送时间
        public bool canRead;      // 能否读取
        public Struct_Email()
        {
        }
        /// <summary>
        /// Eight fields in declaration order: uid, emailType, tempId, IsRead as an int rather than
        /// a bool, the three strings, and finally canRead as a bool.
        /// </summary>
        public override void Sn(MsgSn sn) { sn.Write(uid).Write(emailType).Write(tempId).Write(IsRead).Write(name).Write(content).Write(createTime).Write(canRead); }
        public override void Usn(MsgUsn usn) { usn.Read(ref uid).Read(ref emailType).Read(ref tempId).Read(ref IsRead).Read(out name).Read(out content).Read(out createTime).Read(ref canRead); }
    }

    /// <summary>
    /// Has only a header and no Usn override, so reading it falls to MsgBase's own Usn.
    /// </summary>
    public class Msg_c2s_RequstShopInfo : MsgBase
    {
        public Msg_c2s_RequstShopInfo() { msgID = 6102; }
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }

    public class Msg_c2s_ModifySignature : MsgBase
    {
        public Msg_c2s_ModifySignature() { msgID = 6112; }
        public string Signature = "nones";

        override public void Sn(MsgSn sn)
        {
            // Only the signature string follows the header. Msg_s2c_UpdateSignature carries the
            // same single string.
            WriteHead(sn).Write(Signature);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(out Signature);
        }
    }

    public class Msg_s2c_UpdateSignature : MsgBase
    {
        public Msg_s2c_UpdateSignature() { msgID = 6113; }
        public string Signature = "none";
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Signature);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(out Signature);
        }
    }

    public class Msg_s2c_UpdateHonor : MsgBase
    {
        public Msg_s2c_UpdateHonor() { msgID = 6114; }
        public int Honor;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Honor);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Honor);
        }
    }

    public class Msg_s2c_UpdateLevel : MsgBase
    {
        public Msg_s2c_UpdateLevel() { msgID = 6115; }
        public int Level;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Level);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Level);
        }
    }

    public class Msg_s2c_UpdateExp : MsgBase
    {
        public Msg_s2c_UpdateExp() { msgID = 6116; }
        public int Exp;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Exp);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Exp);
        }
    }

    public class Msg_c2s_RequstGlobalRanking : MsgBase
    {
        public Msg_c2s_RequstGlobalRanking() { msgID = 6117; }
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        override public void Usn(MsgUsn usn)
        {
            // An empty request: Sn writes only the header, and Usn delegates to MsgBase instead of
            // reading any fields.
            base.Usn(usn);
        }
    }

    public class Msg_s2c_UpdateGlobalRanking : MsgBase
    {
        public Msg_s2c_UpdateGlobalRanking() { msgID = 6118; }
        public int GlobalRanking;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(GlobalRanking);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref GlobalRanking);
        }
    }

    public class Msg_c2s_RequstIntensifyRoleSkill : MsgBase
    {
        public Msg_c2s_RequstIntensifyRoleSkill() { msgID = 6119; }
        public int skillId;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(skillId);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref skillId);
        }
    }

    public class Msg_s2c_ResponseIntensifyRoleSkillRet : MsgBase
    {
        public Msg_s2c_ResponseIntensifyRoleSkillRet() { msgID = 6120; }
        public int Result;
        public int SkillId;
        public int SkillLevel;

        override public void Sn(MsgSn sn)
        {
            // Result is written first, before SkillId and SkillLevel, while the request carries
            // only skillId.
            WriteHead(sn).Write(Result).Write(SkillId).Write(SkillLevel);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Result).Read(ref SkillId).Read(ref SkillLevel);
        }
    }

    public class Msg_s2c_UpdatePetExp : MsgBase
    {
        public Msg_s2c_UpdatePetExp() { msgID = 6005; }
        public long uid;
        public int exp;
        override public void Sn(MsgSn sn)
        {
            // Identifies the pet by a long uid written before the int exp. Msg_s2c_UpdatePetLevel
            // uses the same long-then-int layout.
            WriteHead(sn).Write(uid).Write(exp);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref uid).Read(ref exp);
        }
    }

    public class Msg_s2c_UpdatePetLevel : MsgBase
    {
        public Msg_s2c_UpdatePetLevel() { msgID = 6006; }
        public long uid;
        public int Level;

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(uid).Write(Level);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref uid).Read(ref Level);
        }
    }

    public class Msg_c2s_RequstPetStarUp : MsgBase
    {
        public Msg_c2s_RequstPetStarUp() { msgID = 6007; }
        public long petUid;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(petUid);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref petUid);
        }
    }

    public class Msg_s2c_ResponseStarUpRet : MsgBase
    {
        public Msg_s2c_ResponseStarUpRet() { msgID = 6008; }
        public int Ret;
        public long PetUid;
        public int StarLevel;

        override public void Sn(MsgSn sn)
        {
            // Ret is written before PetUid, whereas the request carries only petUid.
            WriteHead(sn).Write(Ret).Write(PetUid).Write(StarLevel);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref Ret).Read(ref PetUid).Read(ref StarLevel);
        }
    }

    public class Msg_c2s_RequstResolvePet : MsgBase
    {
        public Msg_c2s_RequstResolvePet() { msgID = 6009; }
        /// <summary>
        /// Sn writes the whole list of long uids. Usn passes this same list instance to Read, so it
        /// must be non-null when decoding starts. The resolve, sell and quick-item messages all use
        /// this pattern.
        /// </summary>
        public List<long> petUIds = new List<long>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(petUIds);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(petUIds);
        }
    }
    public class Msg_s2c_ResponseResolveRet : MsgBase
    {
        public Msg_s2c_ResponseResolveRet() { msgID = 6010; }
        public List<long> petUIds = new List<long>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(petUIds);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(petUIds);
        }
    }

    public class Msg_c2s_RequstSellPet : MsgBase
    {
        public Msg_c2s_RequstSellPet() { msgID = 6011; }
        public List<long> PetUIds = new List<long>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(PetUIds);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(PetUIds);
        }
    }

    public class Msg_s2c_ResponseSellPetRet : MsgBase
    {
        public Msg_s2c_ResponseSellPetRet() { msgID = 6012; }
        /// <summary>
        /// Same layout as the sell request: a list of longs after the header, read into the
        /// existing list.
        /// </summary>
        public List<long> PetUIds = new List<long>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(PetUIds);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(PetUIds);
        }
    }

    public class Msg_s2c_ResetAllPetFeed : MsgBase
    {
        /// <summary>
        /// A header-only notice with no fields; Usn just calls MsgBase's Usn.
        /// </summary>
        public Msg_s2c_ResetAllPetFeed() { msgID = 6013; }
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
        override public void Usn(MsgUsn usn)
        {
            base.Usn(usn);
        }
    }

    public class Msg_s2c_UpdatePetFeedCountAndFeedTime : MsgBase
    {
        public Msg_s2c_UpdatePetFeedCountAndFeedTime() { msgID = 6014; }
        public long PetUId;
        public int FeedCount;
        /// <summary>
        /// FeedStartTime is a long written after the int FeedCount. Both sides must keep it as a
        /// long so they pick the same overload.
        /// </summary>
        public long FeedStartTime;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(PetUId).Write(FeedCount).Write(FeedStartTime);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref PetUId).Read(ref FeedCount).Read(ref FeedStartTime);
        }
    }

    /// <summary>
    /// Has the same three-field layout as Msg_s2c_UpdateItemCount (long, int, int); only msgID
    /// tells the two apart on the wire.
    /// </summary>
    public class Msg_s2c_AddItem : MsgBase
    {
        public Msg_s2c_AddItem() { msgID = 6121; }
        public long itemUid;
        public int itemTempId;
        public int itemCount;

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(itemUid).Write(itemTempId).Write(itemCount);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref itemUid).Read(ref itemTempId).Read(ref itemCount);
        }
    }

    public class Msg_s2c_UpdateItemCount : MsgBase
    {
        public Msg_s2c_UpdateItemCount() { msgID = 6122; }
        public long itemUid;
        public int itemTempId;
        public int itemCount;

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(itemUid).Write(itemTempId).Write(itemCount);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref itemUid).Read(ref itemTempId).Read(ref itemCount);
        }
    }

    public class Msg_s2c_RemoveItem : MsgBase
    {
        public Msg_s2c_RemoveItem() { msgID = 6123; }
        public long itemUId;

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(itemUId);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref itemUId);
        }
    }

    public class Msg_c2s_ChangeQuickItem : MsgBase
    {
        public Msg_c2s_ChangeQuickItem() { msgID = 6131; }
        /// <summary>
        /// Read into the existing instance, like the pet uid lists.
        /// </summary>
        public List<long> quickItems = new List<long>();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(quickItems);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(quickItems);
        }
    }

    public class Msg_s2c_ClearFreeBuyInfo : MsgBase
    {
        /// <summary>
        /// No fields and no Usn override, so decoding falls to MsgBase.
        /// </summary>
        public Msg_s2c_ClearFreeBuyInfo() { msgID = 6108; }
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn);
        }
    }

    public class Msg_s2c_UpdateFreeBuyInfo : MsgBase
    {
        public Msg_s2c_UpdateFreeBuyInfo() { msgID = 6109; }
        public int shopId;
        /// <summary>
        /// FreeBuyCountCd is written with the generic Write&lt;T&gt;. The field starts with a new
        /// instance, so Sn has an object to write even if none is assigned.
        /// </summary>
        public FreeBuyCountCd info = new FreeBuyCountCd();
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(shopId).Write<FreeBuyCountCd>(info);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref shopId).Read<FreeBuyCountCd>(ref info);
        }
    }

    public class Msg_s2c_UpdateAllBuyInfo : MsgBase
    {
        public Msg_s2c_UpdateAllBuyInfo() { msgID = 6110; }
        public int shopId;
        public int count;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(shopId).Write(count);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref shopId).Read(ref count);
        }
    }

    public class Msg_s2c_UpdateCdItemInfo : MsgBase
    {
        public Msg_s2c_UpdateCdItemInfo() { msgID = 6111; }
        public int shopId;
        /// <summary>
        /// lastBuyTime is an Int64, the same type as long, written after shopId.
        /// </summary>
        public Int64 lastBuyTime;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(shopId).Write(lastBuyTime);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref shopId).Read(ref lastBuyTime);
        }
    }

    public class Struct_VisitRecord : IMsg
    {
        public long uid;
        public uint sourcUserid;
        public string nickName = "none";
        public string petName = "none";
        public long time;
        public int gold;
        public int exp;
        public Dictionary<int, int> items = new Dictionary<int, int>();
        public Struct_VisitRecord()
        {

        }
        /// <summary>
        /// The wire order is uid, time, sourcUserid, then the remaining fields, which is not the
        /// declaration order. Usn mirrors this order exactly, and items goes last and is read into
        /// the existing dictionary instance.
        /// </summary>
        public override void Sn(MsgSn sn) { sn.Write(uid).Write(time).Write(sourcUserid).Write(nickName).Write(petName).Write(gold).Write(exp).Write(items); }
        public override void Usn(MsgUsn usn) { usn.Read(ref uid).Read(ref time).Read(ref sourcUserid).Read(out nickName).Read(out petName).Read(ref gold).Read(ref exp).Read(items); }
    }

    public class Msg_s2c_AddVisitRecord : MsgBase
    {
        public Msg_s2c_AddVisitRecord() { msgID = 6126; }
        public Struct_VisitRecord recordinfo = new Struct_VisitRecord();
        override public void Sn(MsgSn sn)
        {
            // The record follows the header through Write<T>, and Struct_VisitRecord's own Sn adds
            // no second header.
            WriteHead(sn).Write<Struct_VisitRecord>(recordinfo);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read<Struct_VisitRecord>(ref recordinfo);
        }
    }

    public class Msg_s2c_RemoveVisitRecord : MsgBase
    {
        public Msg_s2c_RemoveVisitRecord() { msgID = 6127; }
        /// <summary>
        /// Removal sends a list of uids, while Msg_c2s_RemoveVisitRecord below sends a single uid.
        /// </summary>
        public List<long> uids = new List<long>();

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(uids);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(uids);
        }
    }

    public class Msg_c2s_UseItem : MsgBase
    {
        public Msg_c2s_UseItem() { msgID = 6124; }
        public long itemUId;
        public bool isQuick;
        public int quickIndex;
        override public void Sn(MsgSn sn)
        {
            // quickIndex is written even when isQuick is false, so the layout never changes. For
            // example, using item 42 outside the quick bar still sends 42, false, and a quickIndex
            // such as 0.
            WriteHead(sn).Write(itemUId).Write(isQuick).Write(quickIndex);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref itemUId).Read(ref isQuick).Read(ref quickIndex);
        }
    }

    public class Msg_s2c_UseItemRet : MsgBase
    {
        public Msg_s2c_UseItemRet() { msgID = 6125; }

        public long itemUid;
        public bool isQuickItem;
        public int quickIndex;
        public float surplusCd;
        public int UseRet;
        override public void Sn(MsgSn sn)
        {
            // surplusCd is a float between quickIndex and UseRet. The result code comes last here,
            // unlike the replies that lead with it.
            WriteHead(sn).Write(itemUid).Write(isQuickItem).Write(quickIndex).Write(surplusCd).Write(UseRet);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref itemUid).Read(ref isQuickItem).Read(ref quickIndex).Read(ref surplusCd).Read(ref UseRet);
        }
    }

    public class Msg_s2c_AddEmail : MsgBase
    {
        public Msg_s2c_AddEmail() { msgID = 20036; }
        public Struct_Email email = new Struct_Email();
        override public void Sn(MsgSn sn)
        {
            // The email record is embedded through Write<T>, using Struct_Email's own headerless
            // Sn.
            WriteHead(sn).Write<Struct_Email>(email);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read<Struct_Email>(ref email);
        }
    }

    public class Msg_c2s_ReadEmail : MsgBase
    {
        /// <summary>
        /// The request names a single long uid. Msg_c2s_RemoveEmail has the identical layout and
        /// differs only in msgID.
        /// </summary>
        public Msg_c2s_ReadEmail() { msgID = 20037; }
        public long uid;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(uid);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref uid);
        }
    }

    public class Msg_s2c_ReadEmail : MsgBase
    {
        public Msg_s2c_ReadEmail() { msgID = 20038; }
        public long uid;
        /// <summary>
        /// isRead is an int, matching the IsRead int in Struct_Email.
        /// </summary>
        public int isRead;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(uid).Write(isRead);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref uid).Read(ref isRead);
        }
    }

    public class Msg_c2s_RemoveEmail : MsgBase
    {
        public Msg_c2s_RemoveEmail() { msgID = 20039; }
        public long uid;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(uid);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref uid);
        }
    }

    public class Msg_s2c_RemoveEmail : MsgBase
    {
        public Msg_s2c_RemoveEmail() { msgID = 20040; }
        /// <summary>
        /// The removal request carries one uid, while this reply carries a list of uids.
        /// </summary>
        public List<long> uids = new List<long>();

        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(uids);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(uids);
        }
    }

    public class Msg_c2s_ThankFriend : MsgBase
    {
        public Msg_c2s_ThankFriend() { msgID = 20041; }
        public long visitRecordUid;
        public int thankType;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(visitRecordUid).Write(thankType);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref visitRecordUid).Read(ref thankType);
        }
    }

    public class Msg_c2s_RemoveVisitRecord : MsgBase
    {
        /// <summary>
        /// msgID 6128 sits beside the visit-record IDs 6126 and 6127, although this class is
        /// declared among the mail messages.
        /// </summary>
        public Msg_c2s_RemoveVisitRecord() { msgID = 6128; }
        public long visitRecordUid;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(visitRecordUid);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref visitRecordUid);
        }
    }

    public class Msg_s2c_ThankFriendRet : MsgBase
    {
        public Msg_s2c_ThankFriendRet() { msgID = 20042; }
        /// <summary>
        /// Starts with visitRecordUid, like Msg_c2s_ThankFriend, followed by the int Ret.
        /// </summary>
        public long visitRecordUid;
        public int Ret;
        override public void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(visitRecordUid).Write(Ret);
        }
        override public void Usn(MsgUsn usn)
        {
            usn.Read(ref visitRecordUid).Read(ref Ret);
        }
    }
}
