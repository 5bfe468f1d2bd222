/*
 * Static wrapper that reports game analytics through the Umeng SDK: session start, user info,
 * level start and finish, payments, purchases, item use and numbered events. Level reporting
 * shares CurrLevelId: StartLevel sets it, and FinishLevel reports against it and then clears it,
 * so a finish with no start before it reports nothing. Pay reads payItemShopID, which must hold a
 * shop table id before the call.
 */
using UnityEngine;
using Umeng;
using DevelopEngine;

public class UmengGame
{
    /// <summary>
    /// Set by the caller before Pay; Pay looks this id up in GameTables.shopTable.
    /// </summary>
    public static int payItemShopID;

    public enum EUmengEventType
    {
        EUmengEventType_Login = 60,
        EUmengEventType_Register=61,
        EUmengEventType_StartGameClick =62,
        EUmengEventType_CustomNick  =63,
        EUmengEventType_RandNick    =64,
        EUmengEventType_EnterGameClick  =65,
        EUmengEventType_GetLoginAward   =66,
        EUmengEventType_SkipNewGuide    =67,
        EUmengEventType_SeeFriend    =68,
        EUmengEventType_FeedFriendPet    =69,
        EUmengEventType_RoleClick    =70,
        EUmengEventType_StrenglenAttr    =71,
        EUmengEventType_PetClick    =72,
        EUmengEventType_SellPetCount    =73,
        EUmengEventType_RefiningPetCount    =74,
        EUmengEventType_StarUpPetCount  =75,
        EUmengEventType_FeedSelfPet    =76,
        EUmengEventType_CdAccelerate    =77,
        EUmengEventType_LookVisitRecord    =78,
        EUmengEventType_ThankByGold    =79,
        EUmengEventType_ThankByStone =80,
        EUmengEventType_ShopTabGold     =81,
        EUmengEventType_buyGoldCount     =82,
        EUmengEventType_clickDiamondShop     =83,
        EUmengEventType_buyDiamondCount     =84,
        EUmengEventType_shopInHallClickCount = 85,
        EUmengEventType_buyItemCount = 86,
        EUmengEventType_settingInHallClickCount = 87,
        EUmengEventType_helpClickCount = 88,
        EUmengEventType_addFriendSucceedCount = 89,
        EUmengEventType_challengFriendInHallClickCount = 90,
        EUmengEventType_challengFriendCount = 91,
        EUmengEventType_clickQuickPlayCount = 92,
        EUmengEventType_combatCount = 93,
        EUmengEventType_uiOnLinePlayerShowCount = 94,
        EUmengEventType_unOnLinePlayerChallengCount = 95,
        /// <summary>
        /// This last member takes the value 96, one past
        /// EUmengEventType_unOnLinePlayerChallengCount.
        /// </summary>
        EUmengEventType_,
    }
    /// <summary>
    /// Zero means no level is in progress; FinishLevel returns early while it is zero.
    /// </summary>
    public static int CurrLevelId = 0;
    public static void StartUmeng()
    {
        // The channel id joins the platform and the promotion platform with a comma.
        Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", MonoSingleton<GameConfig>.Instance.platform.ToString() + "," + MonoSingleton<GameConfig>.Instance.promotionPlatform.ToString());
    }
    public static void SetUserInfo(string userId, int gender, int age, string platform)
    {
        // A gender of 0 maps to Male, and any other value maps to Female.
        Gender sx = gender == 0 ? Gender.Male : Gender.Female;

        GA.SetUserInfo(userId, sx, age, platform);
    }
    public static void SetUserLevel(int level)
    {
        GA.SetUserLevel(level.ToString());
    }
    public static void StartLevel(int levelID)
    {
        CurrLevelId = levelID;
        GA.StartLevel(levelID.ToString());
    }
    public static void FinishLevel(bool isSuccess)
    {
        if (CurrLevelId == 0)
        {
            return;
        }
        if (isSuccess&&CurrLevelId!=0)
        {
            GA.FinishLevel(CurrLevelId.ToString());
        }
        else
        {
            GA.FailLevel(CurrLevelId.ToString());
        }
        // Clearing the id means a second FinishLevel call for the same level reports nothing.
        CurrLevelId = 0;
    }
    public static void Pay()
    {
        ShopTemplate tmp = GameTables.shopTable.Get(payItemShopID);
        // The table price is divided by 100 before it is reported.
        double pay = tmp.Price / 100;
        double coin = 0;
        // The promotion platform value is offset by 9 and cast to PaySource, so a platform value
        // of 1 becomes 10.
        PaySource ps = (PaySource)(MonoSingleton<GameConfig>.Instance.promotionPlatform + 9);
        GA.Pay(pay, ps, payItemShopID.ToString(), 1, coin);
    }
    public static void Buy(int itemId, int amount, int priceType, double price)
    {
        // The value 2 matches EPriceType_Gold, and gold prices are scaled down by 50 before
        // reporting, so 500 gold is reported as 10.
        if (priceType == 2)
        {
            price = price/50;
        }
        GA.Buy(itemId.ToString(), 1, price);
    }
    public static void Use(int itemID, int amount, double price)
    {
        GA.Use(itemID.ToString(), amount, price);
    }
    public static void NewGuide(int EventId)
    {
        // The guide event id is sent unchanged as the event name.
        Analytics.Event(EventId.ToString());
    }
    public static void OnEvent(EUmengEventType type)
    {
        // The event name is the enum's number as text, so EUmengEventType_Login is sent as "60".
        Analytics.Event(((int)type).ToString());
    }
}
