/*
 * Assigns numbers to every message kind, plus two small enums for an operation kind and a
 * gold-or-stone choice. The message numbers fall into bands that start at explicit values (100,
 * 200, 1000, 2000, 5000, 6000, 6100, 10000, 15000, 20000, 30000, 30001, 40000). Every member
 * without its own value takes the previous value plus one. A member's number therefore depends on
 * its position in its band: adding, removing or reordering a member shifts every later member up
 * to the next explicit value. The c2s, s2c, s2d, d2s, s2s, g2s and h2s prefixes are only part of
 * the names, and the enum attaches no behavior to them.
 */
namespace MsgDefine {
    /// <summary>
    /// EMsgID uses int as its underlying type. default(EMsgID) is 0, which matches no named member,
    /// since the lowest named value is 100. Any int can be cast to EMsgID without error, so an
    /// unknown number still converts and has to be checked wherever that matters.
    /// </summary>
    public enum EMsgID {
        /// <summary>
        /// The Begin and End markers are ordinary members with values of their own. The system band
        /// holds 100 to 199: SystemRegionInfo is 101 and UpdateGameServerState is 102, leaving 103
        /// to 198 unused.
        /// </summary>
        EmsgID_System_Begin = 100,
        EmsgID_SystemRegionInfo,
        EmsgID_UpdateGameServerState,
        /// <summary>
        /// The explicit 199 keeps this marker fixed however many members are added above it. C#
        /// accepts duplicate enum values, so if the members above ever reached 199, two names would
        /// share one number without any compiler error.
        /// </summary>
        EmsgID_System_End = 199,
        //User_Msg客户端发送
        EmsgID_User_Begin = 200,
        /// <summary>
        /// The user band counts up by one from 200, one step per declared name. For example,
        /// UserLogin is 204 and RequstGetRewards is 229.
        /// </summary>
        EmsgID_UserRegionList,
        EmsgID_UserRegister,
        EmsgID_UserRegisterRet,
        EmsgID_UserLogin,
        EmsgID_Login_Ret,
        EmsgID_UserEnterGame,  //玩家请求进入游戏
        EmsgID_NewUser,
        EmsgID_UserLeave,
        EmsgID_UpdateUserRegionNameInDb,
        EmsgID_CloseUerByServer,
        EmsgID_UserReLogin,
        EmsgID_MappGame,            //匹配游戏
        EmsgID_UserInfo,
        EmsgID_RateUserList,
        EmsgID_OnLineFriendUserList,
        EmsgID_OffLineFriendUserList,
        EmsgID_OffLineChat,
        EmsgID_FriendOnLine,        //好友上线
        EmsgID_FriendOffLine,
        EmsgID_AddFriendToServer,
        EmsgID_AddFriendToClient,
        EmsgID_AddFriendRet,
        EmsgID_RemoveFriendToServer,
        EmsgID_RemoveFriendToClient,
        EmsgID_RemoveFriendToDb,
        EmsgID_OffLineFriendIdList,
        EmsgID_SendChatMsg,
        EmsgID_SendToClientEnterGame,
        EmsgID_RequstGetRewards,
        
        //随机寻找对手
        EmsgID_RequstRandMapping,        //请求随机匹配
        EmsgID_CancleRandMapping,        //取消随机匹配
        EmsgID_MappingOtherInfo,         //匹配的对手信息
        EmsgID_RequstChallenge,          //请求交战
        EmsgID_RequstChallengeRet,       //请求交战结果
        EmsgID_StartLoadingLevel,        //开始加载场景
        EmsgID_LoadingFinish,            //加载完成
        EmsgID_CreateRole,               //创建角色
        EmsgID_CountDownFinish,          //倒记时完成
        EmsgID_StartGame,                //游戏开始
        EmsgID_SynCreateRole,            //我或别的玩家创建角色
        EmsgID_SynRoleTransform,         //角色transform同步
        EmsgID_SynRoleAnimation,         //角色Animation同步
        /// <summary>
        /// The _old entries still take their own values; this one is 243. The combat band further
        /// down declares SynRoleNewLine, SynRoleRemoveLine, SynRoleClearLine and CalNewShape
        /// without the suffix, at 20008 to 20011, so the old and new names never share a number.
        /// </summary>
        EmsgID_SynRoleNewLine_old,       //角色新生成线同步
        EmsgID_SynRoleRemoveLine_old,    //角色删除旧线同步
        EmsgID_SynRoleClearLine_old,     //角色清理旧线同步
        EmsgID_SynRoleShape,             //角色绘制一个闭合区域,有可能还会吃掉别的玩家
        EmsgID_SynOtherRoleDead,         //别的玩家被吃掉了
        EmsgID_SynRoleReBorn,            //取消死亡，复活
        EmsgID_SynRoleNotDead,           //副本复活
        EmsgID_StartFight,               //准备开战
        EmsgID_RequstRandList ,             //请求随机榜排行
        EmsgID_RunAway ,                    //玩家逃跑 
        EmsgID_GradeInfo,                   //对战结果信息
        EmsgID_GameAccount,                 //玩家最后账号
        EmsgID_GameOver,                    //游戏结束
        EmsgID_RequstGameInfoFromDb,        //血条时间对比错误，请求与Db重新同步
        EmsgID_GameInfoFromDb,              //返回Db数据库记录的玩家血条和时间
		/// <summary>
		/// ServerClose is 258, the last member before the explicit 1000 below. Tab or space
		/// indentation has no effect on the values.
		/// </summary>
		EmsgID_ServerClose,                 //服务器关闭
        /// <summary>
        /// User_End is pinned at 1000, but members keep following it with implicit values.
        /// StartDayAwardByServer becomes 1001, and the run continues to PlatformGiftBagRetToDb at
        /// 1080. A test of the form Begin &lt; id &lt; End would therefore leave out all 80 of
        /// these members.
        /// </summary>
        EmsgID_User_End = 1000,
        
        /// <summary>
        /// This is the first member after the user marker, numbered 1001. Only declared names
        /// advance the count; the blank lines scattered through this run do not.
        /// </summary>
        EmsgID_StartDayAwardByServer,       //点击开始每日奖励
        EmsgID_ShopInfo,                    //商店商品
        EmsgID_SaveUserInfo,                //保存用户信息
		
		EmsgID_ActivityGameElem,            //活动元素(道具)

        EmsgID_NoticeServerAddGold,         //金币发生变化通知服务器
        EmsgID_NoticeServerAddStone,        //石头发生变化通知服务器
        EmsgID_NoticeServerAddItem,         //道具发生变化通知服务器
        EmsgID_NoticeServerAddStrenglenItem, //强化道具发生变化通知服务器
        EmsgID_NoticeServerAddRole,         //角色发生变化通知服务器
        EmsgID_NoticeServerChangeRole,      //切换角色通知服务器
        EmsgID_NoticeServerRoleLevelUp,     //角色升级通知服务器
        EmsgID_NoticeServerUpdateQuickItem, //快捷道具发生变化通知服务器
        EmsgID_NoticeServerUpdatePower,     //体力发生变化通知服务器
		
		EmsgID_UpdateChallengeRet,          //更新交战胜负数和分数
        
        EmsgID_CastStone,                   //角色投掷石头
        EmsgID_ShotStab,                    //plane发射stab
        EmsgID_DeleteStab,                  //销毁stab
        EmsgID_SmallTotemMove,               //小精灵transform同步20110811
        EmsgID_NoticeDbUpdateGold,           //通知Db改变金币
        EmsgID_NoticeDbUpdateStone,          //通知Db改变石头
    
        EmsgID_NoticeDbUpdateItem,          //通知Db改变道具
        EmsgID_NoticeDbUpdateStrenglenItem, //通知Db改变强化道具
        EmsgID_NoticeDbUpdateRole,          //通知Db改变角色
        EmsgID_NoticeDbChangeRole,          //通知Db切换角色
        EmsgID_NoticeDbUpdateQuickItem,     //通知Db改变快捷道具
        EmsgID_NoticeDbUpdatePower,         //通知Db改变体力
        EmsgID_NoticeDbUpdateFighterInfo,   //通知Db改变战场信息
        EmsgID_NoticeDbUpdateFriends,       //通知Db改变好友信息
        
        /// <summary>
        /// The eighteen members from here to MummyBeFramed take consecutive values. Inserting one
        /// in the middle moves every value from that point down to PlatformGiftBagRetToDb.
        /// </summary>
        EmsgID_AddPowerSpeenBuff,
        EmsgID_AddItemDefense,
        EmsgID_AddConsumePowerBuff,
        EmsgID_AddConsumePowerBuffToOther,
        EmsgID_AddCannotBreakBuff,
        EmsgID_AddCannotBreakBuffToOther,
        EmsgID_AddForwardInvertBuff,
        EmsgID_AddForwardInvertBuffToOther,
        EmsgID_AddConsumePowerSecond,
        EmsgID_AddConsumePowerSecondToOthe,
        EmsgID_AddMaxMoveSpeed,
        EmsgID_Unabomber,                    //跑的更快了
        EmsgID_TriggerIceTrap,               //触发了冰冻了
        EmsgID_MummyMove,                    //僵尸在移动
        EmsgID_MummyStartAttack,             //僵尸攻击
        EmsgID_MummyAttackPower,             //僵尸攻击体力
        EmsgID_MummyStopAttack,              //僵尸攻击结束
        EmsgID_MummyBeFramed,                //僵尸被陷阱夹住

        EmsgID_MummyDead,
        EmsgID_MummyReborn,
        EmsgID_RunAwayBeforeStartGame,      //玩家在进入游戏逃跑
        EmsgID_UpdateFriendGameInfo,         //通知Gate更新玩家排行信息
		
		EmsgID_PlaceBomb,                     //放置炸弹
		EmsgID_PlaceTrap,                     //放置陷阱
		EmsgID_ClientPaySuccess,              //客户端成功充值
		
		EmsgID_RequstDbGetStone,              //Gate请求Db返回玩家石头数量
		EmsgID_DataResponseStone,             //Db重新返回石头数量，并更改本地数量
		EmsgID_ServerNoticeClientUpdateStone,   //服务要求通知客户端更新石头数量
		
		EmsgID_SynRoleStartMove,              //玩家开始移动
		EmsgID_SynRoleStopMove,               //玩家停止移动
		EmsgID_SynMummyStartMove,             //僵尸开始移动
		EmsgID_SynMummyStopMove,              //僵尸停止移动
		
		EmsgID_SynSmallElemStartMove,         //精灵开始移动
		EmsgID_SynSmallElemStopMove,          //精灵停止移动
        EmsgID_UserCalcelChallenge,               //玩家取消交战
        EmsgID_TargetAgreeChallenge,               //交战对手同意交战
        EmsgID_ClientSearchPlayer,                   //搜索玩家
        EmsgID_ServerBackSearchRet,                   //返回玩家数据
		EmsgID_InitShapeAndBuilding,                  //初始化形状和建筑面积
		
		EmsgID_CalNewShape_old,              //同步新形状
		EmsgID_NewShapeInvalid,              //面积无效
		EmsgID_UpdateShape,                  //更新形状
		EmsgID_BackSelfShape,                //被吃回自己的形状


        EmsgID_NetActivityGameElem,
        EmsgID_OtherByKill,                  //与别人发生碰撞搞死别人

        EmsgID_UpdateOtherArea,

        EmsgID_PlatformLogion,
        EmsgID_PlatformLogionRet,

        EmsgID_PlatformGiftBag,
        EmsgID_PlatformGiftBagRet,
        EmsgID_PlatformGiftBagRetToClient,
        EmsgID_PlatformGiftBagRetToDb,

        /// <summary>
        /// The jump to 2000 makes this band independent of the run above, which stops at 1080. The
        /// following members take 2001 to 2012, with d2s_ResponseDbGameInfo as 2012.
        /// </summary>
        EmsgID_System_Refresh_Honor = 2000,     //刷新荣誉排行

        EmsgID_System_DbUpdate_RoleFriend, //刷新角色和好友到缓存
        EmsgID_System_DbSqlNonQueryMsg, //非查询SQL语句
        EmsgID_c2s_BindEmail,           //绑定邮箱
        EmsgID_s2c_BindEmail,           //绑定邮箱处理结果
        EmsgID_s2s_GateLeave,           //Gate离开

        EmsgID_s2s_DayChange,           //新的一天到来
        EmsgID_s2s_DbSqlNonQueryBinryMsg,   //非查询SQL语句
        EmsgID_s2s_DbSqlNonQuerySqlBinryMsg,

        EmsgID_s2s_BackOffLinePetInfo,      //离线宠物信息
        EmsgID_s2s_BackOffLinePetCdInfo,

        EmsgID_s2d_RequstDbGameInfo,        //请求Db
        EmsgID_d2s_ResponseDbGameInfo,      // Db 返回

        /// <summary>
        /// A new band starts at 5000. Request and response entries sit next to each other by
        /// position: c2s_RequstMapping is 5008 and s2c_ResponseCanMapping is 5009.
        /// </summary>
        EmsgID_NewUserRegister = 5000,
        EmsgID_NewUserInfo,                 //用户信息
        EmsgID_d2s_UserInRegionRet,

        EmsgID_s2c_CreateRole,              //创建角色
        EmsgID_c2s_CreateRole,              //创建角色
        EmsgID_d2s_s2d_s2c_RoleInfo,        //角色信息
        EmsgID_c2s_ClientRegions,           //请求客户段显示的服务器才是
        EmsgID_s2s_CenterRequstRegionInfoFromDb,//Center从Db请求大区域信息
        
        EmsgID_c2s_RequstMapping,           //请求匹配
        EmsgID_s2c_ResponseCanMapping,      //响应能否匹配
        EmsgID_c2s_RequstCancelMapping,     //取消匹配

        EmsgID_c2s_RequstChallenge,         //请求挑战
        EmsgID_s2c_ResponseCanChallenge,    //响应能否挑战
        EmsgID_s2c_RequstChallenge,         //请求挑战
        EmsgID_c2s_s2c_ResponseChallenge,    //请求挑战
        EmsgID_c2s_RequstCancelChallenge,     //取消挑战
        EmsgID_s2c_ResponseCancelChallenge,    //取消挑战结果
        EmsgID_s2c_CombatInfo,              //战场信息
        EmsgID_c2s_s2c_CancelCombat,        //c2s取消战场，还得通知客户端

        /// <summary>
        /// c2s_RequstChallengePrepareFinish closes this band at 5019, well below the 6000
        /// assignment that follows.
        /// </summary>
        EmsgID_c2s_RequstChallengePrepareFinish,//请求挑战加载完成

        

        //宠物信息////////////////////////
        EmsgID_c2s_CreatePet = 6000,        //创建宠物
        /// <summary>
        /// The pet band counts from the explicit 6000 on the line above, so this member is 6001.
        /// The band ends at s2c_ClearPetFeedCdRet, 6016. Only values up to 6099 are free before
        /// they would run into the shop band, which starts at 6100.
        /// </summary>
        EmsgID_s2c_s2d_CreatePet,        //创建宠物
        EmsgID_s2c_RemovePet,           //删除宠物
        EmsgID_c2s_Change_Pet,         //改变宠物
        EmsgID_s2c_Change_Pet,        //改变宠物
        EmsgID_s2c_UpdatePetExp,        //更新宠物经验
        EmsgID_s2c_UpdatePetLevel,        //更新宠物等级
        EmsgID_c2s_RequstPetStarUp,       //请求宠物升星
        EmsgID_s2c_ResponseStarUpRet,     //返回宠物升星结果
        EmsgID_c2s_RequstResolvePet,      //请求宠物分解
        EmsgID_s2c_ResponseResolvePetRet, //返回宠物分解
        EmsgID_c2s_RequstSellPet,         //请求出售宠物
        EmsgID_s2c_ResponseSellPetRet,    //返回出售宠物

        EmsgID_s2c_ResetAllPetFeedCount,    //重置宠物喂养次数等信息
        EmsgID_s2c_UpdatePetFeedCountAndFeedTime, //宠物喂养次数和cd时间
        EmsgID_c2s_ClearPetFeedCd,                //参加cd时间信息
        EmsgID_s2c_ClearPetFeedCdRet,             //参加cd时间信息

        /////商店+道具///////
        EmsgID_s2c_UpdateGold = 6100,        //更新玩家金币信息
        /// <summary>
        /// The shop band counts from 6100, so UpdateStone is 6101 and BuyItem is 6104.
        /// </summary>
        EmsgID_s2c_UpdateStone,             //更新玩家钻石信息
        EmsgID_c2s_RequstShopInfo,          //请求商店信息
        EmsgID_s2c_ShopInfo,                //返回商店信息
        EmsgID_c2s_BuyItem,                 //购买道具
        EmsgID_s2c_BuyResult,               //购买结果
        /// <summary>
        /// The Invalid_ prefix does not take this member out of the numbering: it still holds 6106.
        /// Deleting it would move ShowBoxItems and every later shop member down by one.
        /// </summary>
        Invalid_EmsgID_s2c_ShowEggPet,      //显示宠物框
        EmsgID_s2c_ShowBoxItems,            //显示宝箱里的物品框
        EmsgID_s2c_ClearFreeBuyInfo,        //清理免费购买记录
        EmsgID_s2c_UpdateFreeBuyInfo,       //刷新免费购买记录
        EmsgID_s2c_UpdateAllBuyInfo,        //刷新购买记录
        EmsgID_s2c_UpdateCdItemInfo,        //刷新可购买道具信息

        EmsgID_c2s_ModifySignature,         //修改签名
        EmsgID_s2c_UpdateSignature,         //刷新玩家签名

        EmsgID_s2c_UpdateHonor,             //刷新荣誉
        EmsgID_s2c_UpdateLevel,             //更新等级
        EmsgID_s2c_UpdateExp,               //更新经验

        EmsgID_c2s_RequstGlobalRanking,     //请求全服排行榜
        EmsgID_s2c_UpdateGlobalRanking,     //刷新全服排行榜

        EmsgID_c2s_RequstIntensifyRoleSkill,//请求强化角色技能
        EmsgID_s2c_ResponseIntensifyRoleSkillRet, //返回强化角色技能

        EmsgID_s2c_AddItem,      //增加道具
        EmsgID_s2c_UpdateItemCount, //更新道具数量
        EmsgID_s2c_RemoveItem,      //删除一个道具
        EmsgID_c2s_UseItem,         //使用道具
        EmsgID_s2c_UseItemRet,      //使用道具返回

        EmsgID_s2c_AddVisitRecord,      //添加访客记录
        EmsgID_s2c_RemoveVisitRecord,   //删除访客记录
        EmsgID_c2s_RemoveVisitRecord,   //请求删除访客记录
        EmsgID_c2s_SearchPlayer,    //搜索玩家
        EmsgID_s2c_SearchPlayerRet,     //搜索玩家返回消息

        EmsgID_c2s_ChangeQuickItem,     //改变快捷道具
        /// <summary>
        /// c2s_NativeUseItem closes the shop band at 6132, leaving 6133 to 9999 unused before the
        /// friend requests.
        /// </summary>
        EmsgID_c2s_NativeUseItem,       //使用道具返回


        
        
///好友/////////
        EmsgID_c2s_RequstGlobalRankingInfo = 10000,        //请求全局排行
        /// <summary>
        /// The request band counts from 10000. RequstAddFrind is 10001, and RequstUpdateRanking
        /// ends the run at 10013.
        /// </summary>
        EmsgID_c2s_RequstAddFrind,      //请求添加好友
        EmsgID_c2s_RequstFriendRankingInfo, //请求好友排行
        EmsgID_c2s_RequstFriendInfo,        //请求玩家信息
        EmsgID_c2s_RequstRemoveFriend,      //请求删除好友    
        EmsgID_c2s_RequstFriendAchievement, //请求好友战绩
        EmsgID_c2s_RequstFeedPetList,       //请求可喂养宠物列表
        EmsgID_c2s_RequstFeedPet,           //请求喂养宠物
        EmsgID_c2s_RequstOnlineFriends,     //请求在线好友
        EmsgID_c2s_s2c_Chat,                //聊天
        EmsgID_c2s_RequstNotice,            //请求公告信息
        EmsgID_c2s_RequstLoginAward,        //请求登录奖励(也会发送给客户端)
        EmsgID_c2s_RequstGetLoginAward,     //请求领取登录奖励

        EmsgID_c2s_RequstUpdateRanking,     //请求更新更新排行信息


        /// <summary>
        /// The response band restarts at 15000. For the first nine entries, each response is
        /// exactly 5000 above the request on the same row, for example RequstAddFrind 10001 and
        /// ResponseAddFriendRet 15001. c2s_s2c_Chat (10009) has no entry in this list, so from
        /// Notice on the two lists are 4999 apart: RequstNotice is 10010 and ResponseNotice is
        /// 15009.
        /// </summary>
        EmsgID_s2c_ResponseGolobalRankingInfo = 15000,  //返回全局排行榜信息
        EmsgID_s2c_ResponseAddFriendRet,                //返回请求添加好友结果
        EmsgID_s2c_ResponseFriendRankingInfo,           //返回好友排行信息
        EmsgID_s2c_ResponseFriendInfo,                  //返回玩家信息
        EmsgID_s2c_ResponseRemoveFriend,                //返回删除好友结果
        EmsgID_s2c_ResponseFriendAchievement,           //返回好友战绩
        EmsgID_s2c_ResponseFeedPetList,                 //返回可投喂宠物列表
        EmsgID_s2c_ResponseFeedPetRet,                  //返回喂养宠物结果
        EmsgID_s2c_ResponseOnlineFriends,               //返回在线好友
        EmsgID_s2c_ResponseNotice,                      //返回公告信息
        EmsgID_s2c_ResponseLoginAward,                  //返回登录奖励
        EmsgID_s2c_ResponseGetLoginAwardRet,            //返回领取登录奖励结果
        EmsgID_s2c_ResponseUpdateRanking,               //返回更新排行结果

        /// <summary>
        /// WorldChatMsgs is 15013, following the thirteen response entries from 15000 to 15012.
        /// </summary>
        EmsgID_s2c_WorldChatMsgs,                        //世界聊天信息

        /////////战斗的/////////////
        EmsgID_CobatMsgBegin = 20000,
        /// <summary>
        /// The combat band counts from 20000, so FighterPrepareFinish is 20001 and
        /// LoadingResourceFinish is 20003. Every member down to ThankFriendRet has to stay below
        /// the explicit 30000 end marker; at 20042 there is ample room left.
        /// </summary>
        EmsgID_c2s_FighterPrepareFinish,        //客户端准备工作完成
        EmsgID_s2c_StartFighterResource,        //开始加载场景资源

        EmsgID_c2s_LoadingResourceFinish,       //加载完成
        EmsgID_s2c_StartCombat,                 //开始战斗
        EmsgID_c2s_s2c_StartMove,                 //开始移动
        EmsgID_c2s_s2c_StopMove,                 //停止移动
        
        EmsgID_s2c_UpdateNewShape,              //给自己的玩家发的新的面积
        /// <summary>
        /// These four unsuffixed sync members hold 20008 to 20011. A message's number therefore
        /// depends on which name is used, not on what the message does.
        /// </summary>
        EmsgID_SynRoleNewLine,                  //角色新生成线同步
        EmsgID_SynRoleRemoveLine,               //角色删除旧线同步
        EmsgID_SynRoleClearLine,                //角色清理旧线同步
        EmsgID_CalNewShape,                     //同步新形状
        
        EmsgID_s2c_UpdateCollectionGold,        //更新收集金币
        EmsgID_s2c_UpdateHp,                    //更新玩家HP
        EmsgID_s2c_UpdateMoveSpeed,             //更新玩家移动速度
        EmsgID_s2c_UpdateDrawSpeed,             //更新玩家绘制速度
        EmsgID_s2c_UpdateMpSpeed,               //更新玩家蓝条消耗速度
        EmsgID_s2c_UpdateAddMp,                 //通知客户端更新玩家蓝条

        EmsgID_s2c_IsReborn,                    //是否复活
        EmsgID_c2s_IsWantReborn,                //玩家是否愿意复活
        EmsgID_s2c_RebornRet,                   //复活结果

        EmsgID_s2c_PauseGame,                   //暂停游戏
        EmsgID_s2c_PlayGame,                    //重新开始游戏

        EmsgID_s2c_Account,                     //结算

        EmsgID_c2s_TestLevel,                       //测试升级
        EmsgID_c2s_ReleaseSkill,                    //请求技能释放
        EmsgID_s2c_ReleaseSkillRet,                 //返回技能释放结果

        EmsgID_c2s_AddSkillEffect,                  //添加技能
        EmsgID_c2s_RemoveSkillEffect,               //删除技能
        
        EmsgID_s2c_AddBuff,                         //添加buff
        EmsgID_s2c_RemoveBuff,                      //删除buff

        EmsgID_c2s_CastStone,                       //释放石头
        EmsgID_c2s_RemoveCastStone,                 //删除投射物
        
        EmsgID_c2s_s2c_NpcIsRest,                   //NPC是否是休息
        EmsgID_s2c_IsHoleStone,                     //返回克制结果

        EmsgID_c2s_s2c_StoneLandingPoint,           //石头着陆点（位置）

        /// <summary>
        /// The email and friend-thanks members fall numerically inside the combat range (AddEmail
        /// is 20036, ThankFriendRet is 20042). Their position, not their topic, decides which band
        /// they belong to.
        /// </summary>
        EmsgID_s2c_AddEmail,                        //新加邮件
        EmsgID_c2s_ReadEmail,                       //阅读邮件
        EmsgID_s2c_ReadEmail,                       //阅读邮件返回结果
        EmsgID_c2s_RemoveEmail,                     //请求删除邮件
        EmsgID_s2c_RemoveEmail,                     //删除邮件结果

        EmsgID_c2s_ThankFriend,                     //感谢好友
        EmsgID_s2c_ThankFriendRet,                  //感谢好友返回结果

        /// <summary>
        /// 30000 closes the combat band. The chat member after it is set explicitly to 30001, the
        /// same value it would have taken implicitly, so moving it elsewhere in the list keeps its
        /// number.
        /// </summary>
        EmsgID_CobatMsgEnd = 30000,                 //战斗消息End

        //Chat聊天系统
        EmsgID_c2s_RequstCacheChatMsg = 30001,      //请求聊天缓存信息


        //与GM有关的
        EmsgID_GM_MsgBegin = 40000,             //GM消息开始
        /// <summary>
        /// The GM band counts from 40000: g2s_Msg is 40001 and h2s_Msg is 40002. The list runs on
        /// to s2c_GetTaskAwardRet at 40036, far within int range.
        /// </summary>
        EmsgID_g2s_Msg,                       //GM服务器请求

        EmsgID_h2s_Msg,                       

        EmsgID_h2s_RequstPayShopInfo,         //请求购买商品
        EmsgID_s2h_ResponsePayShopInfo,       //买返回商品信息

        EmsgID_s2d_DbSpecialEvent,            //Db做了些特殊的事情

        EmsgID_h2s_RequstPaySuccess,          //购买成功
        EmsgID_s2s_ResponsePaySuccess,          //购买成功
        EmsgID_s2d_AddOffLineItem,              //添加离线道具
        /// <summary>
        /// s2c_PaySuccess has no comment but still takes 40009 in sequence, between
        /// s2d_AddOffLineItem at 40008 and c2s_PayOk at 40010.
        /// </summary>
        EmsgID_s2c_PaySuccess,
        EmsgID_c2s_PayOk,                       //客户端告诉服务器我支付成功

        EmsgID_c2s_s2c_MultilPoints,           //多点触控的消息

        EmsgID_c2s_ShareRequstReleaseSkill,    //分享者请求释放技能
        EmsgID_c2s_ShareRequstReleaseSkillEffect,    //分享者请求释放技能

        EmsgID_s2c_ClientVersonError,       //服务器告诉客户端版本错误
        EmsgID_c2s_FinishNewGuid,       //客户端告诉服务器新手指引完成

        EmsgID_s2c_CancleCombatSuccess,     //告诉客户端玩家取消战斗成功
        EmsgID_c2s_RequstFreePlayerList,    //请求自由玩家列表
        EmsgID_s2c_ResponseFreePlayerList,  //返回自由玩家列表

        EmsgID_c2s_CompleteTranscript,      //发送客户端本地通关副本信息

        /// <summary>
        /// HeartJump is 40020. Like every member in this band, its number holds only while all
        /// earlier members of the band keep their order.
        /// </summary>
        EmsgID_c2s_HeartJump,               //客户端发送心跳包
        EmsgID_s2d_Ranking,                 //请求排行

        EmsgID_c2s_Share,                   //客户端发送分享信息
        EmsgID_s2c_UpdateShareScore,        //刷新分享分数

        EmsgID_c2s_LunckyDraw,              //客户端请求抽奖
        EmsgID_s2c_LunckyDrawRet,           //客户端请求抽奖结果

        EmsgID_c2s_EnterSingleGame,         //客户端请求进入单机游戏

        EmsgID_c2s_AddChums,                //添加好友砸蛋
        EmsgID_s2c_AddChumsRet,             //添加好友返回

        EmsgID_c2s_RelieveChums,                //解除金砖和钻石炸弹
        EmsgID_s2c_RelieveChumsRet,             //解除金砖和钻石炸弹结果

        EmsgID_c2s_InfoBack,                    //推荐好友免费回归

        EmsgID_s2c_ResetDayTask,                    //重置每日任务
        EmsgID_s2c_UpdateDayTaskProccess,           //更新每日任务进度
        EmsgID_s2c_CompleteTask,                    //完成任务
        EmsgID_c2s_GetTaskAward,                    //客户端请求完成任务
        /// <summary>
        /// The last member has no trailing comma, which C# allows. Appending a member after it
        /// requires adding one, and the new member would take 40037.
        /// </summary>
        EmsgID_s2c_GetTaskAwardRet                  //完成任务结果
    }

    /// <summary>
    /// EOperateType numbers from 0: Insert is 0, Delete is 1 and Modify is 2. An unset field or
    /// default(EOperateType) therefore reads as Insert.
    /// </summary>
    public enum EOperateType {
        EOperateType_Insert,
        EOperateType_Delete,
        EOperateType_Modify
    }

    /// <summary>
    /// Gold is 0 and Stone is 1, so a default-initialized ETankFriendType reads as Gold.
    /// </summary>
    public enum ETankFriendType {
        ETankFriendType_Gold,
        ETankFriendType_Stone
    }

}
