/*
 * Shows the end-of-battle result screen and sends the player onward from it. InitUIAccount must
 * run first. It records the account type, level id and star rate, unloads leftover overlays, and
 * sets the win/lose and task sprites and sounds. It also fills the stat and reward labels and
 * spreads the dropped items over the itemInAccount slots under obj_getItems. SetVisible later
 * applies the stored rate to rateControl, so the rate stays at zero if the screen is shown before
 * InitUIAccount. The other handlers read currAccountType and levelTemId to choose between the
 * single-play path and the opponent path for returning, befriending and rematching.
 */
using System;
using System.Collections.Generic;
using DevelopEngine;
using UnityEngine;


public class UIAccount : DevelopEngine.UIBase
{

    public UILabel lab_ramainHP;
    public UILabel lab_damage;
    public UILabel lab_area;
    public UILabel lab_costTime;
    public UILabel lab_getGold;
    public UILabel lab_getBuild;
    public UILabel lab_getNPC;
    public UILabel lab_getOrgan;

    public UILabel lab_m_exp;
    public UILabel lab_m_honor;
    public UILabel lab_m_gold;
    public UILabel lab_m_diamond;

    public UIButton btn_backtoMain;

    private const string SP_WIN = "winAccount";
    private const string SP_LOSE = "loseAccount";

    private const string SP_TASK_OK = "zhandoujieguo_renwuyiwancheng 1";
    private const string SP_TASK_NO = "zhandoujieguo_renwuweiwancheng";

    private UIGuide uiGuide;
    /// <summary>
    /// Replaced by the dictionary passed to InitUIAccount, whose entries become the reward slots.
    /// </summary>
    Dictionary<int, int> getItems = new Dictionary<int, int>();
    private UISprite[] Items;

    public UISprite sp_result;
    public UISprite sp_taskResult;

    public ParticleEmitter particle;

    public RateControl rateControl;


    public GameObject obj_getItems;
    private itemInAccount[] getInAccountItems;
    /// <summary>
    /// Holds the guide event type that makes the current operation guide disappear, taken from the
    /// last guide element received.
    /// </summary>
    private ENewGuidEventType nowEventType;
    public GameObject obj_goBackMainMenu;



    public void PlayAnimation(bool isPlay)
    {
    }

    private void StopAnimation()
    {
        PlayAnimation(false);
    }

    /// <summary>
    /// Star count of the finished level; SetVisible passes it to rateControl.
    /// </summary>
    int rate;

    /// <summary>
    /// Entry point for the result screen: the busy overlay is hidden, the level's guide progress is
    /// saved when the level is a guide level, and then every label and item slot is filled from the
    /// arguments.
    /// </summary>
    public void InitUIAccount(bool fightResult, bool taskResult, int levelStar, int remainHp, int damage, float areaPersent, int constTime, int getGold, int getNpc, int getBuilding,int getOrgan, Dictionary<int, int> getItems, int exp, int gold, int honor, int diamond, EAccountType type = EAccountType.normal, int levelTemId = 0)
    {
        
        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

        currAccountType = type;
        this.levelTemId = levelTemId;
        // A levelTemId of 0 skips the level lookup, and levelTemplate keeps whatever value it had
        // before.
        if (levelTemId != 0)
        {
            levelTemplate = GameTables.levelTable.Get(levelTemId);
            // Only levels of sub type 1 write their guide transcript index to user.newLevel and
            // persist it with Save.
            if (levelTemplate.LevelSubType == 1)
            {
                int guideIndex = GameTables.getLevelGuideTranscriptIndex(levelTemplate);
                GameInfo.Instance.user.newLevel = guideIndex;
                GameInfo.Instance.user.Save();
            }
        }

        UmengGame.FinishLevel(fightResult);
        OnEvent(ENewGuidEventType.ENewGuidEventType_clickSettingInGameClose);

        // The busy overlay was only hidden above; here it is unloaded along with any message box
        // and in-game settings panel still left from the battle.
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Busy");
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_MessageBox");
        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_SettingInGame");
        

        rate = levelStar;

        this.getItems = getItems;
        MonoSingleton<SoundManager>.Instance.StopAllMusic();//停止播放背景音乐
        if (fightResult) //胜利
        {
            sp_result.spriteName = SP_WIN;
            MonoSingleton<SoundManager>.Instance.playSound(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.battleWin, false, 100);
        }
        else
        {
            sp_result.spriteName = SP_LOSE;
            MonoSingleton<SoundManager>.Instance.playSound(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.battleLose, false, 100);
        }
       

        if (taskResult)
        {
            sp_taskResult.spriteName = SP_TASK_OK;
        }
        else
        {
            sp_taskResult.spriteName = SP_TASK_NO;
        }

        lab_ramainHP.text = remainHp.ToString();
        lab_damage.text = damage.ToString();
        // Rounding to 4 places keeps two decimals of the percent: 0.123456 becomes 0.1235, which
        // is multiplied to 12.35 and printed as "12.35%".
        lab_area.text = (Math.Round(areaPersent, 4) * 100).ToString("G15") + "%"; // 15 digits, as Mono prints a double
        // constTime is cast to uint, so a negative value would wrap to a very large time before
        // formatting.
        lab_costTime.text = ToolsBasic.FormatTime((uint)constTime);
        lab_getGold.text = getGold.ToString();
        lab_getBuild.text = getBuilding.ToString();
        lab_getOrgan.text = getOrgan.ToString();
        lab_getNPC.text = getNpc.ToString();

        lab_m_exp.text = exp.ToString();
        lab_m_gold.text = gold.ToString();
        lab_m_honor.text = honor.ToString();
        lab_m_diamond.text = diamond.ToString();

        PlayAnimation(true);

        // The slots follow the dictionary's enumeration order. A null getItems throws at this
        // foreach.
        List<GetItem> tempItems = new List<GetItem>();
        foreach (int item in getItems.Keys)
        {
            GetItem tempItem = new GetItem(item, getItems[item]);
            tempItems.Add(tempItem);
        }

        // Passing true also collects inactive slots, so slots hidden by an earlier result can be
        // reused.
        getInAccountItems = obj_getItems.GetComponentsInChildren<itemInAccount>(true);
        for (int i = 0; i < getInAccountItems.Length; i++)
        {
            // With 3 items and 5 slots, slots 0 to 2 show items and slots 3 and 4 are hidden;
            // items beyond the slot count are not shown.
            if (i < tempItems.Count)
            {
                getInAccountItems[i].InitItemInAccount(tempItems[i].itemTemId, tempItems[i].count);
                getInAccountItems[i].gameObject.SetActive(true);
            }
            else
            {
                getInAccountItems[i].gameObject.SetActive(false);
            }
        }

        // Resets the match type, so UIAutoMatchPlayer.OnBack's switch matches none of its cancel
        // cases afterwards.
        FighterManager.MatchType = EMatchType.EMatchType_Max;
        
    }

    /// <summary>
    /// Pairs an item template id with its dropped count so slots can be filled by index.
    /// </summary>
    private class GetItem
    {
        public int itemTemId;
        public int count;
        public GetItem(int itemTemId, int count)
        {
            this.itemTemId = itemTemId;
            this.count = count;
        }
    }




    void OnBackClick()
    {
       
        // The busy overlay covers the switch and is hidden again once the new screens are up.
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIBusy>("UI_Busy").ShowNoNotice();

        MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Account");


        // A single-play result returns to the trial screen only while a guide module is active;
        // every other case goes to the hall.
        if (currAccountType == EAccountType.inSinglePlay && GameInfo.Guid.CurrModuleType != (int)ENewGuidType.ENewGuidType_None)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UITrialGame>("UI_TrialGame").InitUITrialGame();
            MonoSingleton<UIManager>.Instance.ShowUI<UITrialGame>("UI_TrialGame");

        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
            MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
        }



        // The top bar is rebuilt with the player's current gold and diamonds after the battle
        // rewards.
        MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(GameInfo.Instance.PlayerRole.Gold, GameInfo.Instance.PlayerRole.Diamond);
        MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");

        MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");

        MonoSingleton<SoundManager>.Instance.playMusic(MonoSingleton<MainGame>.Instance.gameObject, GameSoundNames.mainBackGround, true);
        // Raised last, after the main screens are shown, so guide steps waiting for the main UI
        // can find them.
        OnEvent(ENewGuidEventType.ENewGuidEventType_EnterMainUI);

    }

    private void AddFriend()
    {
        //增加好友之前做的判断
        if (currAccountType == EAccountType.inSinglePlay)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("单人模式无法添加好友");
        }
        else
        {
            uint uid = GameInfo.Instance.PlayerRole.OpponentUid;
            MonoSingleton<MsgLoop>.Instance.AddFriend(uid);
        }
    }


    private void OpenEgg()
    {

        // The top bar is shown first, and then the egg page of the charge shop is requested from
        // the server.
        MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(GameInfo.Instance.PlayerRole.Gold, GameInfo.Instance.PlayerRole.Diamond);
        MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");

        MonoSingleton<MsgLoop>.Instance.GetShopInfo(EShopMainType.charge, EShopShowType.Egg);
    }


    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);
        if (isVisible)
        {
            // Uses the star count stored by InitUIAccount; it is 0 if the screen is shown before
            // that call.
            rateControl.setRate(rate);
            PlayAnimation(true);
            // The top part of the net main bar is hidden while the result screen is visible.
            MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").HideTop();
            MonoSingleton<UIManager>.Instance.ShowUI<UINetMain>("UI_NetMain");

        }
    }



    private void OnChallengAgain()
    {
        // Single play replays the same level locally: all UI is unloaded and a transcript fighter
        // is built from the stored levelTemId.
        if (currAccountType == EAccountType.inSinglePlay)
        {
            MonoSingleton<UIManager>.Instance.UnLoadAll();
            FighterManager.CreateFighter(EFighterType.EFighterType_Transcript, levelTemId, null);
        }
        else
        {
            // Against an opponent, the match type is set to challenge before the request so a
            // later cancel takes the challenge path; the message box's button calls
            // OnCancleChallenge.
            FighterManager.MatchType = EMatchType.EmatchType_Challenge;
            MonoSingleton<MsgLoop>.Instance.ClientRequstChallenge(GameInfo.Instance.PlayerRole.OpponentUid);

            UIMessageBox uiMessageBox = MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox");
            if (uiMessageBox != null)
            {
                uiMessageBox.ShowMessageBox("提示", "好友正在考虑中，请稍等...", "取消挑战", OnCancleChallenge);
            }
        }
    }

    private void OnCancleChallenge()
    {
        // Both the client-side request and the local challenge state are cancelled.
        FighterManager.ClientCancleChallenge();
        FighterManager.CancleChallenge();
    }

    //关卡引导。
    #region 接口

    public void ReciveGuideElement(GuidElement element, bool isvisible)
    {
        //看下是否是说话的接口。
        if (element.Template.istalking == 1)//是说话
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element, isvisible);
        }
        else//是操作
        {
            // Remembered for every operation element, even for types that take no action below.
            nowEventType = (ENewGuidEventType)element.Template.disappearEventType;

            switch ((EUiGuideType)element.Template.uiEnumType)
            {
                case EUiGuideType.NULL:
                    break;
                // Only this type acts: the guide UI is asked to point at obj_goBackMainMenu on
                // this screen.
                case EUiGuideType.goBackMainMenu:
                    MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(
                        isvisible, (EUiGuideType)element.Template.uiEnumType, gameObject, obj_goBackMainMenu);
                    break;
                case EUiGuideType.goToBattle:
                    break;
                default:
                    break;
            }
        }
    }
    #endregion
    /// <summary>
    /// Set by InitUIAccount and read by OnBackClick, AddFriend and OnChallengAgain to tell single
    /// play from opponent play.
    /// </summary>
    private EAccountType currAccountType;
    private LevelTemplate levelTemplate;
    /// <summary>
    /// Level replayed by OnChallengAgain in single play; 0 when no level id was passed.
    /// </summary>
    private int levelTemId;
    public enum EAccountType
    {
        normal,
        inSinglePlay
    }

}

/// <summary>
/// One reward slot on the result screen, filled by UIAccount.InitUIAccount.
/// </summary>
public class itemInAccount : MonoBehaviour
{
    public UISprite sp_item;
    public UILabel lab_count;
    public StarLevelInPetMain starLevel;

    public void InitItemInAccount(int itemTemId, int count)
    {
        // The item id must exist in itemTable, because the template's fields are read without a
        // check.
        ItemTemplate template = GameTables.itemTable.Get(itemTemId);
        sp_item.spriteName = template.QuickIco;
        lab_count.text = count.ToString();
        // Only items of main type 1 show a star level; for all others the star widget is hidden.
        if (template.ItemMainType == 1)
        {
            starLevel.InitStarLevle(template.StarLevel);
            starLevel.gameObject.SetActive(true);
        }
        else
        {
            starLevel.gameObject.SetActive(false);
        }
    }
}
