/*
 * Defines in-match gameplay messages: stone casts, stabs, totem and mummy movement and combat,
 * trap and bomb placement, timed buffs, and notices that push gold, stone, items, roles, power,
 * fighter stats and friends. Every class sets a fixed msgID in its constructor. Sn writes the
 * header and then the fields, and Usn reads the same fields in the same order without a header.
 * Wire order comes from the Sn and Usn chains, not from declaration order, so both chains must
 * match in order and type. Most buffs come in pairs, a ContinueTime variant and a ToOther variant
 * with OverTime, numbered one above.
 */
using System.Collections.Generic;
using Development.Network;
using MsgDefine;

namespace MsgDefine
{
    /// <summary>
    /// On the wire: int, bool, MsgVector3, float. target is read by ref, so Usn can replace the
    /// initial MsgVector3 instance instead of filling it.
    /// </summary>
    public class MsgCastStone : MsgBase
    {
        public int buildid = 0;
        public bool isBig = false;
        public MsgVector3 target = new MsgVector3();
        public float survivalTime = 0f;
        public MsgCastStone()
        {
            msgID = 1015;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildid)
                .Write(isBig)
                .Write(target)
                .Write(survivalTime);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildid)
                .Read(ref isBig)
                .Read(ref target)
                .Read(ref survivalTime);
        }
    }

    /// <summary>
    /// MsgDeleteStab (1017) carries the same buildid and stabid ints in the same order, without
    /// dir.
    /// </summary>
    public class MsgShotStab : MsgBase
    {
        public int buildid = 0;
        public int stabid = 0;
        public MsgVector3 dir = new MsgVector3();
        public MsgShotStab()
        {
            msgID = 1016;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildid)
                .Write(stabid)
                .Write(dir);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildid)
                .Read(ref stabid)
                .Read(ref dir);
        }
    }

    public class MsgDeleteStab : MsgBase
    {
        public int buildid = 0;
        public int stabid = 0;
        public MsgDeleteStab()
        {
            msgID = 1017;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildid)
                .Write(stabid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildid)
                .Read(ref stabid);
        }
    }

    /// <summary>
    /// Wire order differs from declaration order: buildingid, ratationy, speed, then dir.
    /// Reordering the fields in the class is harmless, but changing only one chain misaligns every
    /// later value. MsgMummyMove uses this identical layout under 1042.
    /// </summary>
    public class MsgTotemMove : MsgBase
    {
        public int buildingid = 0;
        public MsgVector2 dir = new MsgVector2();
        public float ratationy = 0;
        public float speed = 0f;
        public MsgTotemMove()
        {
            msgID = 1018;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid)
                .Write(ratationy)
                .Write(speed)
                .Write(dir);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid)
                .Read(ref ratationy)
                .Read(ref speed)
                .Read(ref dir);
        }
    }
    /// <summary>
    /// One int after the header; with no initializer, an unset Gold is sent as 0.
    /// </summary>
    public class MsgNoticeDbUpdateGold:MsgBase
    {
        public int Gold;
        public MsgNoticeDbUpdateGold()
        {
            msgID = 1019;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(Gold);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref Gold);
        }
    }
     /// <summary>
     /// Same single-int layout as MsgNoticeDbUpdateGold, under 1020.
     /// </summary>
     public class MsgNoticeDbUpdateStone:MsgBase
     {
         public int Stone;
         public MsgNoticeDbUpdateStone()
         {
             msgID = 1020;
         }
         public override void Sn(MsgSn sn)
         {
             WriteHead(sn).Write(Stone);
         }
         public override void Usn(MsgUsn usn)
         {
             usn.Read(ref Stone);
         }
     }
      /// <summary>
      /// The whole int-to-int dictionary is written after the header. Usn passes Read the existing
      /// instance, so Items must not be null when a message is read.
      /// </summary>
      public class MsgNoticeDbUpdateItem : MsgBase
    {
        public Dictionary<int, int> Items = new Dictionary<int, int>();
          public MsgNoticeDbUpdateItem()
        {
            msgID = 1021;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(Items);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(Items);
        }
    }
    /// <summary>
    /// Same int-to-int dictionary layout as MsgNoticeDbUpdateItem, under 1022.
    /// </summary>
    public class MsgNoticeDbUpdateStrenglen : MsgBase
    {
        public Dictionary<int, int> strenglens = new Dictionary<int,int>();
        public MsgNoticeDbUpdateStrenglen()
        {
            msgID = 1022;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(strenglens);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(strenglens);
        }
    }  
      /// <summary>
      /// A list of MsgRole elements, each laid out by MsgRole, so a change to that type changes
      /// this message's bytes.
      /// </summary>
      public class MsgNoticeDbUpdateRole : MsgBase
    {
         public List<MsgRole> roles = new List<MsgRole>();
        public MsgNoticeDbUpdateRole()
        {
            msgID = 1023;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(roles);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(roles);
        }
    }
      /// <summary>
      /// One int after the header; with no initializer, an unset index is sent as 0.
      /// </summary>
      public class MsgNoticeDbUpdateRoleIndex : MsgBase
    {
            public int index;
        public MsgNoticeDbUpdateRoleIndex()
        {
            msgID = 1024;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(index);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref index);
        }
    }
      /// <summary>
      /// A list of ints, filled into the existing instance on read.
      /// </summary>
      public class MsgNoticeDbUpdateQuickItem : MsgBase
    {
          public List<int> quickItem = new List<int>();
        public MsgNoticeDbUpdateQuickItem()
        {
            msgID = 1025;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(quickItem);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(quickItem);
        }
    }
    /// <summary>
    /// power is read by ref, so Usn can swap in a new MsgPower rather than filling the one created
    /// here.
    /// </summary>
    public class MsgNoticeDbUpdatePower : MsgBase
    {
        public MsgPower power = new MsgPower();
        public MsgNoticeDbUpdatePower()
        {
            msgID = 1026;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(power);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref power);
        }
    }

    /// <summary>
    /// Mixed types on one chain: int, float, int, int. Swapping totalArea with a neighbour in only
    /// one chain would read a float's bits as an int, and an int's bits as a float.
    /// </summary>
    public class MsgNoticeDbUpdateFighterInfo : MsgBase
    {
        public int totalScore = 0;
        public float totalArea = 0f;
        public int successCount = 0;
        public int failCount = 0;
        public MsgNoticeDbUpdateFighterInfo()
        {
            msgID = 1027;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(totalScore).Write(totalArea).Write(successCount).Write(failCount);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref totalScore).Read(ref totalArea).Read(ref successCount).Read(ref failCount);
        }
    }

    
      /// <summary>
      /// Friends travel as a list of uint ids, the same element type as the friends list in
      /// Msg_System_DbUpdate_RoleFriend.
      /// </summary>
      public class MsgNoticeDbUpdateFriends : MsgBase
    {
          public List<uint> friends = new List<uint>();
        public MsgNoticeDbUpdateFriends()
        {
            msgID = 1028;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(friends);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(friends);
        }
    }
      /// <summary>
      /// Two floats, duration then parameter. Every buff class below has this same two-float body,
      /// so on the body alone they differ only in msgID.
      /// </summary>
      public class MsgAddPowerSpeedBuff : MsgBase
    {
          public float ContinueTime;
          public float PowerParam;
        public MsgAddPowerSpeedBuff()
        {
            msgID = 1029;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(ContinueTime).Write(PowerParam);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref ContinueTime).Read(ref PowerParam);
        }
    }
      public class MsgAddItemDefenseBuff : MsgBase
    {
        public float ContinueTime;
        public float Param;
        public MsgAddItemDefenseBuff()
        {
            msgID = 1030;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(ContinueTime).Write(Param);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref ContinueTime).Read(ref Param);
        }
    }

      /// <summary>
      /// Declared before its self-targeted counterpart but numbered 1032, one above
      /// MsgAddConsumePowerBuff (1031). The ToOther variant names its first float OverTime where
      /// the self variant uses ContinueTime, but both are written first.
      /// </summary>
      public class MsgAddConsumePowerBuffToOther : MsgBase
      {
          public float OverTime;
          public float Param;
          public MsgAddConsumePowerBuffToOther()
          {
              msgID = 1032;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(OverTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref OverTime).Read(ref Param);
          }
      }

      /// <summary>
      /// Self-targeted half of the 1031/1032 pair.
      /// </summary>
      public class MsgAddConsumePowerBuff : MsgBase
      {
          public float ContinueTime;
          public float Param;
          public MsgAddConsumePowerBuff()
          {
              msgID = 1031;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(ContinueTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref ContinueTime).Read(ref Param);
          }
      }

      /// <summary>
      /// ToOther half of the 1033/1034 pair, with the same float-float body.
      /// </summary>
      public class MsgAddCannotBreakToOther : MsgBase
      {
          public float OverTime;
          public float Param;
          public MsgAddCannotBreakToOther()
          {
              msgID = 1034;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(OverTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref OverTime).Read(ref Param);
          }
      }

      /// <summary>
      /// Self-targeted half of the 1033/1034 pair.
      /// </summary>
      public class MsgAddCannotBreakBuff : MsgBase
      {
          public float ContinueTime;
          public float Param;
          public MsgAddCannotBreakBuff()
          {
              msgID = 1033;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(ContinueTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref ContinueTime).Read(ref Param);
          }
      }

      /// <summary>
      /// ToOther half of the 1035/1036 pair.
      /// </summary>
      public class MsgAddForwardInvertBuffToOther : MsgBase
      {
          public float OverTime;
          public float Param;
          public MsgAddForwardInvertBuffToOther()
          {
              msgID = 1036;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(OverTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref OverTime).Read(ref Param);
          }
      }

      /// <summary>
      /// Self-targeted half of the 1035/1036 pair.
      /// </summary>
      public class MsgAddForwardInvertBuff : MsgBase
      {
          public float ContinueTime;
          public float Param;
          public MsgAddForwardInvertBuff()
          {
              msgID = 1035;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(ContinueTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref ContinueTime).Read(ref Param);
          }
      }
      /// <summary>
      /// ToOther half of the 1037/1038 pair, again declared before its self-targeted counterpart.
      /// </summary>
      public class MsgAddConsumePowerSecondToOther : MsgBase
      {
          public float OverTime;
          public float Param;
          public MsgAddConsumePowerSecondToOther()
          {
              msgID = 1038;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(OverTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref OverTime).Read(ref Param);
          }
      }

      public class MsgAddConsumePowerSecond : MsgBase
      {
          public float ContinueTime;
          public float Param;
          public MsgAddConsumePowerSecond()
          {
              msgID = 1037;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(ContinueTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref ContinueTime).Read(ref Param);
          }
      }
      /// <summary>
      /// Unpaired buff at 1039, with the same ContinueTime-then-Param body.
      /// </summary>
      public class MsgAddMaxMoveSpeed : MsgBase
      {
          public float ContinueTime;
          public float Param;
          public MsgAddMaxMoveSpeed()
          {
              msgID = 1039;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(ContinueTime).Write(Param);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref ContinueTime).Read(ref Param);
          }
      }
      
      /// <summary>
      /// ID 249 lies outside the 10xx range used by the rest of this file. Only the header is
      /// written, and no Usn override is declared here.
      /// </summary>
      public class MsgRoleCannotDead : MsgBase
      {
          public MsgRoleCannotDead()
          {
              msgID = 249;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn);
          }
      }

      /// <summary>
      /// Position is sent as three separate floats rather than a MsgVector3, followed by the bomb
      /// id. MsgPlaceUnabomber (1051) uses the same x, y, z, id order plus DestroyTime.
      /// </summary>
      public class MsgUnabomberExplosion : MsgBase
      {
          public float X;
          public float Y;
          public float Z;
          public int UnabomberId;
          public MsgUnabomberExplosion()
          {
              msgID = 1040;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(X).Write(Y).Write(Z).Write(UnabomberId);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref X).Read(ref Y).Read(ref Z).Read(ref UnabomberId);
          }
      }
      /// <summary>
      /// Same three-floats-plus-id layout as MsgUnabomberExplosion, with IcetrapId in place of
      /// UnabomberId.
      /// </summary>
      public class MsgTriggerIceTrap : MsgBase
      {
          public float X;
          public float Y;
          public float Z;
          public int IcetrapId;
          public MsgTriggerIceTrap()
          {
              msgID = 1041;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn).Write(X).Write(Y).Write(Z).Write(IcetrapId);
          }
          public override void Usn(MsgUsn usn)
          {
              usn.Read(ref X).Read(ref Y).Read(ref Z).Read(ref IcetrapId);
          }
      }
    /// <summary>
    /// Byte-for-byte the MsgTotemMove layout: buildingid, ratationy, speed, then dir. Only msgID
    /// 1042 sets it apart from 1018.
    /// </summary>
    public class MsgMummyMove:MsgBase
    {
        public int buildingid = 0;
        public MsgVector2 dir = new MsgVector2();
        public float ratationy = 0;
        public float speed = 0f;
        public MsgMummyMove()
        {
            msgID = 1042;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid)
                .Write(ratationy)
                .Write(speed)
                .Write(dir);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid)
                .Read(ref ratationy)
                .Read(ref speed)
                .Read(ref dir);
        }
    }
    /// <summary>
    /// MsgMummyStartAttack, MsgMummyStopAttack, MsgMummyBeFramed and MsgMummyReborn each carry only
    /// buildingid, so on the body alone they differ only in msgID (1043, 1045, 1046, 1048).
    /// </summary>
    public class MsgMummyStartAttack : MsgBase
    {
        public int buildingid = 0;
        public MsgMummyStartAttack()
        {
            msgID = 1043;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid);
        }
    }
    /// <summary>
    /// Adds one float after buildingid. Its number 1044 sits between start (1043) and stop (1045).
    /// </summary>
    public class MsgMummyAttackPower : MsgBase
    {
        public int buildingid = 0;
        public float power = 0;
        public MsgMummyAttackPower()
        {
            msgID = 1044;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid)
                .Write(power);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid)
                .Read(ref power);
        }
    }
    public class MsgMummyStopAttack : MsgBase
    {
        public int buildingid = 0;
        public MsgMummyStopAttack()
        {
            msgID = 1045;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid);
        }
    }
    public class MsgMummyBeFramed : MsgBase
    {
        public int buildingid = 0;
        public MsgMummyBeFramed()
        {
            msgID = 1046;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid);
        }
    }

    /// <summary>
    /// pos is a MsgVector2 read by ref after the building id, so Usn can replace the initial
    /// instance.
    /// </summary>
    public class MsgMummyDead : MsgBase
    {
        public int buildingid = 0;
        public MsgVector2 pos = new MsgVector2();
        public MsgMummyDead()
        {
            msgID = 1047;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid)
                .Write(pos);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid)
                .Read(ref pos);
        }
    }
      public class MsgMummyReborn : MsgBase
    {
        public int buildingid = 0;
        public MsgMummyReborn()
        {
            msgID = 1048;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn)
                .Write(buildingid);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref buildingid);
        }
    }

      /// <summary>
      /// Header-only message. Usn is overridden with an empty body, so no fields are read.
      /// </summary>
      public class MsgRunAwayBeforeStartGame : MsgBase
      {
          public MsgRunAwayBeforeStartGame()
          {
              msgID = 1049;
          }
          public override void Sn(MsgSn sn)
          {
              WriteHead(sn);
          }
          public override void Usn(MsgUsn usn)
          {
          }
      }
    /// <summary>
    /// Wraps one MsgOtherUserInfo read by ref; the message's layout is whatever that type
    /// serializes.
    /// </summary>
    public class MsgUpdateOnLineFriendInfo : MsgBase
    {
        public MsgOtherUserInfo friend = new MsgOtherUserInfo();
        public MsgUpdateOnLineFriendInfo()
        {
            msgID = 1050;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(friend);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref friend);
        }
    }
     /// <summary>
     /// Numbered 1052 though declared before MsgPlaceUnabomber (1051). Its wire order x, y, z, id,
     /// DestroyTime matches that class field for field.
     /// </summary>
     public class MsgPlaceTrap : MsgBase
    {
        public float x;
        public float y;
        public float z;
          public int IceTrapId;
          public float DestroyTime;


        public MsgPlaceTrap()
        {
            msgID = 1052;
        }
        public override void Sn(MsgSn sn)
        {
            WriteHead(sn).Write(x).Write(y).Write(z).Write(IceTrapId).Write(DestroyTime);
        }
        public override void Usn(MsgUsn usn)
        {
            usn.Read(ref x).Read(ref y).Read(ref z).Read(ref IceTrapId).Read(ref DestroyTime);
        }
    }

     /// <summary>
     /// Same five-value layout as MsgPlaceTrap, with UnabomberId as the int.
     /// </summary>
     public class MsgPlaceUnabomber : MsgBase
     {
         public float x;
         public float y;
         public float z;
         public int UnabomberId;
         public float DestroyTime;
         public MsgPlaceUnabomber()
         {
             msgID = 1051;
         }
         public override void Sn(MsgSn sn)
         {
             WriteHead(sn).Write(x).Write(y).Write(z).Write(UnabomberId).Write(DestroyTime);
         }
         public override void Usn(MsgUsn usn)
         {
             usn.Read(ref x).Read(ref y).Read(ref z).Read(ref UnabomberId).Read(ref DestroyTime);
         }
     }
}
