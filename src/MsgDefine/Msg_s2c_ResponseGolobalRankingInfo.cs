/*
 * Defines the leaderboard, friend and pet-feeding messages. Client requests carry either a uint
 * target user id or an index range, and server replies return rows, int result codes or pet data.
 * Struct_s2c_UserRankingInfo is the row shared by the global, friend and online-friend lists and
 * by the free-player list, so its layout affects all of them. Feeding reuses Struct_PetInfo for
 * the list reply and reports the outcome of a feed or a cooldown clear in flat fields. Each Sn
 * writes the header and then the fields, and each Usn reads the same fields in the same order.
 */
namespace MsgDefine
{
using System.Collections.Generic;


using MsgTypes;
using Development.Network;
	
	// 请求世界－区域排行榜数据
	public class Msg_c2s_RequstGlobalRankingInfo : MsgBase
	{
		public Msg_c2s_RequstGlobalRankingInfo()
		{
			msgID = MsgTypes.MsgID.eMI_RequstGlobalRankingInfo;
		}
		
		public int section_start;			// 起始索引
		public int section_end;							// 终止索引
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(section_start).Write(section_end);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref section_start).Read(ref section_end);
		}
	}
	
	// 请求加为好友
	public class Msg_c2s_RequstAddFrind : MsgBase
	{
		public Msg_c2s_RequstAddFrind()
		{
			msgID = MsgTypes.MsgID.eMI_RequstAddFriend;
		}
		
		/// <summary>
		/// target is a uint user id, the same type as the entries in
		/// Msg_d2s_s2d_s2c_RoleInfo.Friends.
		/// </summary>
		public uint target;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(target);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref target);
		}
	}
	
	
	// 请求好友排行数据
	public class Msg_c2s_RequstFriendRankingInfo : MsgBase
	{
		public Msg_c2s_RequstFriendRankingInfo()
		{
			msgID = MsgTypes.MsgID.eMI_RequstFriendRankingInfo;
		}
		
		/// <summary>
		/// The friend ids travel inside the request itself, as a uint list written after the
		/// header.
		/// </summary>
		public List<uint> FriendList = new List<uint>();
			
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(FriendList);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(FriendList);
		}
	}
	
	// 查看他人信息
	public class Msg_c2s_RequstFriendInfo : MsgBase
	{
		public Msg_c2s_RequstFriendInfo()
		{
			msgID = MsgTypes.MsgID.eMI_RequstFriendInfo;
		}
		
		/// <summary>
		/// This request and the next three share one layout, a header plus one uint targetid, so
		/// only msgID tells them apart.
		/// </summary>
		public uint targetid;	
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(targetid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetid);
		}
	}
	
	// 删除好友
	public class Msg_c2s_RequstRemoveFriend : MsgBase
	{
		public Msg_c2s_RequstRemoveFriend()
		{
			msgID = MsgTypes.MsgID.eMI_RequstRemoveFriend;
		}
		
		public uint targetid;	
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(targetid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetid);
		}
	}
	
	// 查看好友成就
	public class Msg_c2s_RequstFriendAchievement : MsgBase
	{
		public Msg_c2s_RequstFriendAchievement()
		{
			msgID = MsgTypes.MsgID.eMI_RequstFriendAchievement;
		}
		
		public uint targetid;	
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(targetid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetid);
		}
	}
	
	// 请求喂养列表
	public class Msg_c2s_RequstFeedPetList : MsgBase
	{
		public Msg_c2s_RequstFeedPetList()
		{
			msgID = MsgTypes.MsgID.eMI_RequstFeedPetList;
		}
		
		public uint targetid;	
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(targetid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetid);
		}
	}
	
	// 清除喂养cd
	public class Msg_c2s_ClearPetFeedCd : MsgBase
	{
		public Msg_c2s_ClearPetFeedCd()
		{
			msgID = MsgTypes.MsgID.eMI_ClearPetFeedCd;
		}
		
		/// <summary>
		/// The reply, Msg_s2c_ClearPetFeedCdRet, carries targetid and petUid back with the same
		/// uint and long types.
		/// </summary>
		public uint targetid;
		public long petUid;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(targetid)
				.Write(petUid);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetid).Read(ref petUid);
		}
	}
		
	// 清除喂养cd回调
	public class Msg_s2c_ClearPetFeedCdRet : MsgBase
	{
		public Msg_s2c_ClearPetFeedCdRet()
		{
			msgID = MsgTypes.MsgID.eMI_ClearPetFeedCdRet;
		}
		
		public bool isSelf;
		public uint targetid;
		public long petUid;
		/// <summary>
		/// surplusCd is a uint, so it cannot carry a negative value, while ret after it is a signed
		/// int.
		/// </summary>
		public uint surplusCd;
		public int ret;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(isSelf)
				.Write(targetid)
				.Write(petUid)
				.Write(surplusCd)
				.Write(ret);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref isSelf).Read(ref targetid).Read(ref petUid).Read(ref surplusCd).Read(ref ret);
		}
	}
	// 请求喂养
	public class Msg_c2s_RequstFeedPet : MsgBase
	{
		public Msg_c2s_RequstFeedPet()
		{
			msgID = MsgTypes.MsgID.eMI_RequstFeedPet;
		}
		
		public uint targetid;
		public long petinstanceid;
		/// <summary>
		/// IsTakeStoneFeed defaults to false and is always written between petinstanceid and items,
		/// even when it is never set.
		/// </summary>
		public bool IsTakeStoneFeed = false;
		public List<long> items = new List<long>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(targetid)
				.Write(petinstanceid)
				.Write(IsTakeStoneFeed)
				.Write(items);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetid).Read(ref petinstanceid).Read(ref IsTakeStoneFeed).Read(items);
		}
	}
	
	// 结构体
	public class Struct_s2c_UserRankingInfo : IMsg
	{
		public uint userid;
		public int roleid;
		public int honor;
		public int level;
		public int ranking;
		public string nickName = "none";
		public int feedPetCount;
		
		/// <summary>
		/// The wire order differs from the declaration order: ranking and nickName come before
		/// honor and level. Usn follows the same sequence, so the fields in the class can be
		/// reordered freely, but the Write/Read sequence cannot.
		/// </summary>
		public override void Sn(MsgSn sn)
		{
			sn.Write(userid).Write(roleid).Write(ranking).Write(nickName).Write(honor).Write(level).Write(feedPetCount);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref userid).Read(ref roleid).Read(ref ranking).Read(out nickName).Read(ref honor).Read(ref level).Read(ref feedPetCount);
		}
	}
	
	// 排行榜数据
	public class Msg_s2c_ResponseGolobalRankingInfo : MsgBase
	{
		public Msg_s2c_ResponseGolobalRankingInfo()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseGolobalRankingInfo;
		}
		
		/// <summary>
		/// Each row is written with Struct_s2c_UserRankingInfo.Sn, and Usn fills this existing
		/// list.
		/// </summary>
		public List<Struct_s2c_UserRankingInfo> roleInfoList = new List<Struct_s2c_UserRankingInfo>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(roleInfoList);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(roleInfoList);
		}
	}
	
	// 加好友回调
	public class Msg_s2c_ResponseAddFriendRet : MsgBase
	{
		public Msg_s2c_ResponseAddFriendRet()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseAddFriendRet;
		}
		
		public int addFriendRet;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(addFriendRet);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref addFriendRet);
		}
	}
	
	// 好友排行榜列表
	public class Msg_s2c_ResponseFriendRankingInfo : MsgBase
	{
		public Msg_s2c_ResponseFriendRankingInfo()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseFriendRankingInfo;
		}
		
		public List<Struct_s2c_UserRankingInfo> FriendRankingInfo = new List<Struct_s2c_UserRankingInfo>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(FriendRankingInfo);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(FriendRankingInfo);
		}
	}
	
	// 好友详细信息
	public class Msg_s2c_ResponseFriendInfo : MsgBase
	{
		public Msg_s2c_ResponseFriendInfo()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseFriendInfo;
		}
		
		/// <summary>
		/// This detail reply has its own layout instead of reusing the ranking row: nickName comes
		/// before level, and signature is written last.
		/// </summary>
		public uint userid;
		public int roleid;
		public string nickName = "none";
		public int level;
		public int friendCount;
		public int threeStarPetCount;
		public int ranking;
		public string signature = "none";
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn)
				.Write(userid).Write(roleid).Write(nickName).Write(level)
				.Write(friendCount).Write(threeStarPetCount).Write(ranking).Write(signature);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref userid).Read(ref roleid).Read(out nickName).Read(ref level)
				.Read(ref friendCount).Read(ref threeStarPetCount).Read(ref ranking).Read(out signature);
		}
	}
	
	// 删除好友结果
	public class Msg_s2c_ResponseRemoveFriend : MsgBase
	{
		public Msg_s2c_ResponseRemoveFriend()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseRemoveFriend;
		}
		
		public int RemoveFriendRet;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(RemoveFriendRet);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref RemoveFriendRet);
		}
	}
	
	// 好友成就结果
	public class Msg_s2c_ResponseFriendAchievement : MsgBase
	{
		public Msg_s2c_ResponseFriendAchievement()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseFriendAchievement;
		}
		
		/// <summary>
		/// Both directions delegate to MsgBase, and the class declares no fields, so whatever
		/// MsgBase writes and reads is the whole message.
		/// </summary>
		public override void Sn(MsgSn sn)
		{
			base.Sn(sn);
		}
		
		public override void Usn(MsgUsn usn)
		{
			base.Usn(usn);
		}
	}
	
	// 喂养列表回调
	public class Msg_s2c_ResponseFeedPetList : MsgBase
	{
		public Msg_s2c_ResponseFeedPetList()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseFeedPetList;
		}
		
		public uint targetId;
		public List<Struct_PetInfo> pets = new List<Struct_PetInfo>();
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(targetId).Write(pets);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref targetId).Read(pets);
		}
	}
	
	// 喂养回调
	public class Msg_s2c_ResponseFeedPetRet : MsgBase
	{
		public Msg_s2c_ResponseFeedPetRet()
		{
			msgID = MsgTypes.MsgID.eMI_ResponseFeedPetRet;
		}
		
		/// <summary>
		/// There are eight flat fields. IsSelf and the target user come first, then the pet uid,
		/// level, exp, lastfeedTime and dayFeedCount, and Ret is written last.
		/// </summary>
		public bool IsSelf;
		public uint TargetUserid;
		public long PetUid;
		public int PetLevel;
		public int PetExp;
		/// <summary>
		/// lastfeedTime is a long, the same type as Struct_PetInfo.LastFeedTime.
		/// </summary>
		public long lastfeedTime;
		public int dayFeedCount;
		public int Ret;
		
		public override void Sn(MsgSn sn)
		{
			this.WriteHead(sn).Write(IsSelf).Write(TargetUserid).Write(PetUid).Write(PetLevel).Write(PetExp).Write(lastfeedTime)
				.Write(dayFeedCount).Write(Ret);
		}
		
		public override void Usn(MsgUsn usn)
		{
			usn.Read(ref IsSelf).Read(ref TargetUserid).Read(ref PetUid).Read(ref PetLevel).Read(ref PetExp).Read(ref lastfeedTime)
				.Read(ref dayFeedCount).Read(ref Ret);
		}
	}
}
