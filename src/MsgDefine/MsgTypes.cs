/*
 * Gives uint aliases under eMI_ names for a subset of the EMsgID message ids, each made by casting
 * the EMsgID member, so the two numberings stay equal. Because these are const, the cast value is
 * compiled into every caller. If an EMsgID value changes, code that uses MsgID must be rebuilt to
 * pick up the new value.
 */
using MsgDefine;

namespace MsgTypes
{
    /// <summary>
    /// Message ids under the eMI_ names some MsgDefine classes use; each value is the EMsgID of the same message.
    /// </summary>
    public static class MsgID
    {
        /// <summary>
        /// Down to the change-pet pair, each alias is the EMsgID name with eMI_ in place of
        /// EmsgID_, direction part included.
        /// </summary>
        public const uint eMI_NewUserRegister = (uint)EMsgID.EmsgID_NewUserRegister;
        public const uint eMI_NewUserInfo = (uint)EMsgID.EmsgID_NewUserInfo;
        public const uint eMI_d2s_UserInRegionRet = (uint)EMsgID.EmsgID_d2s_UserInRegionRet;
        public const uint eMI_s2c_CreateRole = (uint)EMsgID.EmsgID_s2c_CreateRole;
        public const uint eMI_c2s_CreateRole = (uint)EMsgID.EmsgID_c2s_CreateRole;
        public const uint eMI_d2s_s2d_s2c_RoleInfo = (uint)EMsgID.EmsgID_d2s_s2d_s2c_RoleInfo;
        public const uint eMI_c2s_ClientRegions = (uint)EMsgID.EmsgID_c2s_ClientRegions;
        public const uint eMI_s2s_CenterRequstRegionInfoFromDb = (uint)EMsgID.EmsgID_s2s_CenterRequstRegionInfoFromDb;
        public const uint eMI_c2s_RequstMapping = (uint)EMsgID.EmsgID_c2s_RequstMapping;
        public const uint eMI_s2c_ResponseCanMapping = (uint)EMsgID.EmsgID_s2c_ResponseCanMapping;
        public const uint eMI_c2s_RequstCancelMapping = (uint)EMsgID.EmsgID_c2s_RequstCancelMapping;
        public const uint eMI_c2s_CreatePet = (uint)EMsgID.EmsgID_c2s_CreatePet;
        public const uint eMI_s2c_s2d_CreatePet = (uint)EMsgID.EmsgID_s2c_s2d_CreatePet;
        public const uint eMI_s2c_RemovePet = (uint)EMsgID.EmsgID_s2c_RemovePet;
        public const uint eMI_c2s_Change_Pet = (uint)EMsgID.EmsgID_c2s_Change_Pet;
        public const uint eMI_s2c_Change_Pet = (uint)EMsgID.EmsgID_s2c_Change_Pet;
        /// <summary>
        /// From here the direction part of the EMsgID name is dropped. ClearPetFeedCd is the c2s id
        /// and ClearPetFeedCdRet the s2c id, so look up the EMsgID name rather than guessing it
        /// from the eMI_ name.
        /// </summary>
        public const uint eMI_ClearPetFeedCd = (uint)EMsgID.EmsgID_c2s_ClearPetFeedCd;
        public const uint eMI_ClearPetFeedCdRet = (uint)EMsgID.EmsgID_s2c_ClearPetFeedCdRet;
        /// <summary>
        /// Each Requst alias down to the login award maps to the c2s member with the same stem.
        /// </summary>
        public const uint eMI_RequstGlobalRankingInfo = (uint)EMsgID.EmsgID_c2s_RequstGlobalRankingInfo;
        /// <summary>
        /// The alias spells Friend, while the EMsgID member it casts is spelled Frind, so a search
        /// for one spelling will not find the other.
        /// </summary>
        public const uint eMI_RequstAddFriend = (uint)EMsgID.EmsgID_c2s_RequstAddFrind;
        public const uint eMI_RequstFriendRankingInfo = (uint)EMsgID.EmsgID_c2s_RequstFriendRankingInfo;
        public const uint eMI_RequstFriendInfo = (uint)EMsgID.EmsgID_c2s_RequstFriendInfo;
        public const uint eMI_RequstRemoveFriend = (uint)EMsgID.EmsgID_c2s_RequstRemoveFriend;
        public const uint eMI_RequstFriendAchievement = (uint)EMsgID.EmsgID_c2s_RequstFriendAchievement;
        public const uint eMI_RequstFeedPetList = (uint)EMsgID.EmsgID_c2s_RequstFeedPetList;
        public const uint eMI_RequstFeedPet = (uint)EMsgID.EmsgID_c2s_RequstFeedPet;
        public const uint eMI_RequstOnlineFriends = (uint)EMsgID.EmsgID_c2s_RequstOnlineFriends;
        public const uint eMI_RequstNotice = (uint)EMsgID.EmsgID_c2s_RequstNotice;
        public const uint eMI_RequstLoginAward = (uint)EMsgID.EmsgID_c2s_RequstLoginAward;
        public const uint eMI_RequstGetLoginAward = (uint)EMsgID.EmsgID_c2s_RequstGetLoginAward;
        /// <summary>
        /// Each Response alias down to the login award result maps to the matching s2c member.
        /// Golobal keeps the EMsgID spelling here.
        /// </summary>
        public const uint eMI_ResponseGolobalRankingInfo = (uint)EMsgID.EmsgID_s2c_ResponseGolobalRankingInfo;
        public const uint eMI_ResponseAddFriendRet = (uint)EMsgID.EmsgID_s2c_ResponseAddFriendRet;
        public const uint eMI_ResponseFriendRankingInfo = (uint)EMsgID.EmsgID_s2c_ResponseFriendRankingInfo;
        public const uint eMI_ResponseFriendInfo = (uint)EMsgID.EmsgID_s2c_ResponseFriendInfo;
        public const uint eMI_ResponseRemoveFriend = (uint)EMsgID.EmsgID_s2c_ResponseRemoveFriend;
        public const uint eMI_ResponseFriendAchievement = (uint)EMsgID.EmsgID_s2c_ResponseFriendAchievement;
        public const uint eMI_ResponseFeedPetList = (uint)EMsgID.EmsgID_s2c_ResponseFeedPetList;
        public const uint eMI_ResponseFeedPetRet = (uint)EMsgID.EmsgID_s2c_ResponseFeedPetRet;
        public const uint eMI_ResponseOnlineFriends = (uint)EMsgID.EmsgID_s2c_ResponseOnlineFriends;
        public const uint eMI_ResponseNotice = (uint)EMsgID.EmsgID_s2c_ResponseNotice;
        public const uint eMI_ResponseLoginAward = (uint)EMsgID.EmsgID_s2c_ResponseLoginAward;
        public const uint eMI_ResponseGetLoginAwardRet = (uint)EMsgID.EmsgID_s2c_ResponseGetLoginAwardRet;
        /// <summary>
        /// The last three aliases keep the direction part again, like the register, role and pet
        /// ids above.
        /// </summary>
        public const uint eMI_s2c_ClientVersonError = (uint)EMsgID.EmsgID_s2c_ClientVersonError;
        public const uint eMI_c2s_RequstFreePlayerList = (uint)EMsgID.EmsgID_c2s_RequstFreePlayerList;
        public const uint eMI_s2c_ResponseFreePlayerList = (uint)EMsgID.EmsgID_s2c_ResponseFreePlayerList;
    }
}
