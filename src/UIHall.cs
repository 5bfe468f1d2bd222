/*
 * Hall screen script: it owns the hall's leaderboard through a RankSystem, a preview of the latest
 * chat message, the email badge, the current pet's 3D model and pet info, and the buttons leading
 * to other screens. InitHall builds the screen: it loads the current pet, creates the RankSystem
 * once and requests the first global page, whose callback initializes the ranks. It also registers
 * MessageManager delegates that push chat messages and email counts into the hall. SetVisible
 * registers the delegates again whenever the hall is shown and clears them when it is hidden. Most
 * click handlers prepare another UI through UIManager, show it, and then unload or hide the hall.
 */
using DevelopEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIHall : UIBase
{
    public UILabel lab_uiChattingMsg;
    public UIButton btn_getAward;
    public UIButton btn_email;
    public UIButton btn_settingInGame;

    public UIButton btn_chatting;
    public UIButton btn_chattingMsg;
    public UIButton btn_role;
    public UIButton btn_pet;
    public UIButton btn_playSingle;
    public UIButton btn_changeFriends;
    public UIButton btn_quickPlay;

    public UILabel lab_petLevel;
    public UISprite sp_petLevel;
    public StarLevelInPetMain obj_petStar;

    public RankSystem rankSystem;

    public DItem_inHall[] ditemArr;
    public UIGrid dItemListGrid;
    public UIPanel dItemListPanel;
    public GameObject obj_upRank;
    public GameObject obj_downRank;

    public GameObject obj_emailCount;
    public UILabel lab_emailCount;
    public UILabel lab_petName;

    public SpinWithMouse obj_spinWithMouse;
    private GameObject obj_3dModel;

    /// <summary>
    /// Sender name and id of the previewed message, kept so a click on the preview can open a
    /// private chat with that sender.
    /// </summary>
    private string priChatName;
    private uint priChatuserId;
    private EChatMsgType revMsgType;
    private bool isRevChat;

    private PetTemplate petTem;
    private PetInfo currPetInfo;

    private UIGuide uiGuide;

    public UICheckbox cb_allRank;
    public UICheckbox cb_friendRank;

    public UISprite sp_circle;

    public UILabel lab_friendCount;
    public GameObject obj_friendCount;

    private ENewGuidEventType nowEventType;
    public GameObject obj_setting;

    /// <summary>
    /// NGUI colour tags put in front of the preview text: red for system messages, blue for the
    /// rest.
    /// </summary>
    private string color_red = "[f81207]";
    private string color_blue = "[045590]";

    /// <summary>
    /// Order matters: petTem is read by Init3dModel and currPetInfo by IninPetInfo, and the
    /// RankSystem must exist before the asynchronous ranking callback uses it.
    /// </summary>
    public void InitHall()
    {
        currPetInfo = DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo();
        petTem = GameTables.petTable.Get(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.PetMgr.GetCurrPetInfo().petid);

        // The RankSystem is created only once, so later calls keep its page windows until
        // initRankSystem resets them in the callback.
        if (rankSystem == null)
        {
            rankSystem = new RankSystem(this);
        }
        // Asynchronous: the ranks are drawn when the 1..20 global page arrives.
        RefreshAllRank();

        DevelopEngine.MonoSingleton<MessageManager>.Instance.ShowPriMsgInHall1 = new MessageManager.ShowPriMsgInHall(showPrivateMsg);
        DevelopEngine.MonoSingleton<MessageManager>.Instance.updateEmailNum = new MessageManager.UpdateMsgNum(this.SetEmailCount);
        isRevChat = false;

        this.SetEmailCount(DevelopEngine.MonoSingleton<MessageManager>.Instance.EmailCount);
        Init3dModel();

        IninPetInfo();
        lab_uiChattingMsg.text = string.Empty;
        // Cached messages are fetched only on the first hall entry; the callback clears the flag.
        if (DevelopEngine.MonoSingleton<MainGame>.Instance.FirstGoInToHall)
        {
            ReadCacheMsg();
        }
    }

    /// <summary>
    /// Shows the spinner until MsgLoop reports that cached messages were read.
    /// </summary>
    private void ReadCacheMsg()
    {
        sp_circle.gameObject.SetActive(true);

        DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetCacheMsg(ReadCacheMsgCallback);
    }

    private void ReadCacheMsgCallback()
    {
        sp_circle.gameObject.SetActive(false);
        DevelopEngine.MonoSingleton<MainGame>.Instance.FirstGoInToHall = false;
    }

    private void IninPetInfo()
    {
        obj_petStar.InitStarLevle(currPetInfo.StarLevel);
        lab_petLevel.text = currPetInfo.level.ToString();
        // A filled NGUI sprite reads fillAmount on a 0 to 1 scale.
        sp_petLevel.fillAmount = currPetInfo.GetExpPersent();
        lab_petName.text = DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.NickName;
    }

    /// <summary>
    /// Keeps the existing model if its object name still matches the current pet's model name,
    /// which Init3dObj sets on creation; otherwise it destroys the model and loads a new one.
    /// </summary>
    private void Init3dModel()
    {
        if (obj_3dModel == null)
        {
            Init3dObj();
        }
        else if (obj_3dModel.name != petTem.ModelName)
        {
            Destroy(obj_3dModel);
            Init3dObj();
        }
    }

    /// <summary>
    /// Loads the pet prefab from Resources under Prefab/Roles by model name, and places it under
    /// the spin object so mouse drags rotate it.
    /// </summary>
    private void Init3dObj()
    {
        //加载宠物模型
        string resoucePath = "Prefab/Roles/" + petTem.ModelName;
        Vector3 newPetScale = new Vector3(petTem.Scale, petTem.Scale, petTem.Scale);

        GameObject temp = (GameObject)Instantiate(Resources.Load(resoucePath));
        obj_3dModel = temp;
        obj_3dModel.transform.parent = obj_spinWithMouse.transform;
        obj_3dModel.name = petTem.ModelName;
        // Local z of -50, and a uniform scale taken from the pet template.
        obj_3dModel.transform.localPosition = new Vector3(0, 0, -50);
        obj_3dModel.transform.localScale = newPetScale;

        // Captain pet types are turned around: the raw quaternion components (0, 180, 0, 0) are
        // proportional to (0, 1, 0, 0), the half turn about the y axis.
        if (petTem.PetType == (int)CreatureType.CreatureType_HeroCaptain || petTem.PetType == (int)CreatureType.CreatureType_MysticCaptain ||
            petTem.PetType == (int)CreatureType.CreatureType_LegendCaptain || petTem.PetType == (int)CreatureType.CreatureType_EpicCaptain)
        {
            obj_3dModel.transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        // The spin component rotates this target when dragged.
        obj_spinWithMouse.target = temp.transform;
    }

    public void SetPetModelVisible(bool isVisible)
    {
        obj_spinWithMouse.gameObject.SetActive(isVisible);
    }

    /// <summary>
    /// activeSelf reads the object's own flag, regardless of whether its parents are active.
    /// </summary>
    public bool GetPetModelVisible()
    {
        return obj_spinWithMouse.gameObject.activeSelf;
    }

    /// <summary>
    /// Previews only the newest message of the list for the given type. System messages are read
    /// from the world list as well. Any other type, or an empty list, leaves the preview unchanged.
    /// </summary>
    private void showPrivateMsg(EChatMsgType type)
    {
        List<ChatMSG> chatList = new List<ChatMSG>();
        switch (type)
        {
            case EChatMsgType.EChatMsgType_World:
                chatList = DevelopEngine.MonoSingleton<MessageManager>.Instance.ChatWorldList;
                break;
            case EChatMsgType.EChatMsgType_System:
                chatList = DevelopEngine.MonoSingleton<MessageManager>.Instance.ChatWorldList;
                break;
            case EChatMsgType.EChatMsgType_Private:
                chatList = DevelopEngine.MonoSingleton<MessageManager>.Instance.ChatPrivateMsgList;
                break;
        }
        if (chatList.Count == 0)
        {
            return;
        }
        int index = chatList.Count - 1;
        ChatMSG chat = chatList[index];
        // The stored type is the message's own msgType, not the parameter; OnChattingMsgClick uses
        // it to choose private or world chat.
        isRevChat = true;
        revMsgType = chat.msgType;
        // System messages get a fixed red label; all other types show the sender's name in blue.
        if (type == EChatMsgType.EChatMsgType_System)
        {
            priChatName = "系统消息";
            lab_uiChattingMsg.text = color_red + priChatName + ": " + chat.messageContent;
        }
        else
        {
            priChatName = chat.senderName;
            lab_uiChattingMsg.text = color_blue + priChatName + ": " + chat.messageContent;
        }
        priChatuserId = chat.senderUid;
    }


    /// <summary>
    /// Opens the input popup in add-friend mode; the hall stays loaded and only the pet model is
    /// hidden.
    /// </summary>
    private void AddFriendClick()
    {
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIInputMessage>("UI_InputMessage").InitInputMessage(UIInputMessage.EInputMessageType.addFriend);
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UIInputMessage>("UI_InputMessage");
        SetPetModelVisible(false);
    }

    private void OnEmailClick()
    {
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIMail>("UI_Mail").InitUIMail();
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UIMail>("UI_Mail");
        DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
    }

    private void OnChattingClick()
    {
        DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIChat>("UI_Chat").InitUIChat(EChatMsgType.EChatMsgType_World);
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UIChat>("UI_Chat");
    }

    /// <summary>
    /// A private preview opens chat with the stored sender name and id; any other type falls back
    /// to world chat.
    /// </summary>
    private void OnChattingMsgClick()
    {
        if (revMsgType == EChatMsgType.EChatMsgType_Private)
        {
            DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIChat>("UI_Chat").InitUIChat(EChatMsgType.EChatMsgType_Private, priChatName, priChatuserId);
            DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UIChat>("UI_Chat");
            DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
        }
        else
        {
            this.OnChattingClick();
        }
    }

    /// <summary>
    /// Unloads the hall, then shows the role screen only after MsgLoop returns the player's own
    /// rank.
    /// </summary>
    private void OnRoleClick()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_RoleClick);
        DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
        OnEvent(ENewGuidEventType.ENewGuidEventType_EnterRoleUI);

        DevelopEngine.MonoSingleton<MsgLoop>.Instance.QueryMyRank(ShowRoleView);
    }

    private void ShowRoleView()
    {
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIRole>("UI_Role").InitRole();
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UIRole>("UI_Role");
    }

    //点击小鸡按钮进入宠物信息界面
    private void OnPetClick()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_PetClick);

        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIPetMain>("UI_PetMain").InitPetMain(UIPetMain.EUIPtemainType.mine);
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UIPetMain>("UI_PetMain");
        DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadUI("UI_Hall");
    }

    //点击按钮进入试玩界面
    private void OnPlaySingleClick()
    {
        // The hall is hidden rather than unloaded here, so it stays in memory while the trial game
        // is open.
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UITrialGame>("UI_TrialGame").InitUITrialGame();
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UITrialGame>("UI_TrialGame");
        DevelopEngine.MonoSingleton<UIManager>.Instance.HideUI("UI_Hall");
        OnEvent(ENewGuidEventType.ENewGuidEventType_clickSinglePlay);
    }

    /// <summary>
    /// Only requests the online friend list and sets the match type; no UI is opened in this
    /// method.
    /// </summary>
    private void OnChallengeFriendsClick()
    {
        DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetOnlineFriendList();
        FighterManager.MatchType = EMatchType.EmatchType_Challenge;
    }

    //新手指引
    private void OnQuickPlayNewGuide()
    {
        // Every UI is unloaded before the guide fighter is created with the configured guide level
        // id.
        DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadAll();
        FighterManager.CreateFighter(EFighterType.EFighterType_NewGuid, DevelopEngine.MonoSingleton<GameConfig>.Instance.NewGuidLevelId);
    }

    /// <summary>
    /// Until the guide is finished, every click first fires the guide's quick-start event. The
    /// first click while the current module type is 0 starts the guide fight; any other click takes
    /// the normal match path.
    /// </summary>
    private void OnQuickPlay()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_clickQuickPlayCount);

        if (GameInfo.Guid.IsFinish == false)
        {
            GameInfo.Guid.OnGuidEvent(ENewGuidEventType.ENewGuidEVentType_QuickStart);
            if (MonoSingleton<MainGame>.Instance.startGameClickCount == 0 && GameInfo.Guid.CurrModuleType == 0)
            {
                OnQuickPlayNewGuide();
                // Counting the click means the next quick-play goes to normal matchmaking, even
                // while the guide is not finished.
                DevelopEngine.MonoSingleton<MainGame>.Instance.startGameClickCount++;
            }
            else
            {
                DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
                FighterManager.MatchType = EMatchType.EmatchType_Match;
                DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIPreparePlay>("UI_PreparePlay").InitPreparePlay();
            }
        }
        else
        {
            DevelopEngine.MonoSingleton<UIManager>.Instance.UnLoadAllButNetMain();
            FighterManager.MatchType = EMatchType.EmatchType_Match;
            DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIPreparePlay>("UI_PreparePlay").InitPreparePlay();
        }
    }

    private void OnSetting()
    {
        UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_settingInHallClickCount);
        DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UISetting>("UI_Setting").initSetting(UISetting.ESettingType.inGame);
        DevelopEngine.MonoSingleton<UIManager>.Instance.ShowUI<UISetting>("UI_Setting");

        OnEvent(ENewGuidEventType.ENewGuidEventType_clickSettingInHall);
    }

    /// <summary>
    /// The checkbox callback also fires on deselect, so only selection acts; init mode keeps the
    /// already shown global view from redrawing.
    /// </summary>
    private void OnAllRankingClick(bool selected)
    {
        if (selected)
        {
            rankSystem.showAllRank(RankSystem.ERankTypeChangeType.init);
        }
    }

    private void OnFriendsRankingClick(bool selected)
    {
        if (selected)
        {
            rankSystem.showFriendRank();
        }
    }

    private void onUpRankClick()
    {
        rankSystem.upRank();
    }

    private void onDownRankClick()
    {
        rankSystem.downRank();
    }

    /// <summary>
    /// Zero hides the badge; any other count, negative included, shows the number.
    /// </summary>
    public void SetEmailCount(int count)
    {
        if (count == 0)
        {
            this.obj_emailCount.SetActive(false);
        }
        else
        {
            this.obj_emailCount.SetActive(true);
            this.lab_emailCount.text = count.ToString();
        }
    }


    /// <summary>
    /// Only ticks a checkbox. RankSystem sets its view type before calling this, so a checkbox
    /// callback triggered here finds no type change in showAllRank(init) or showFriendRank and does
    /// not redraw again.
    /// </summary>
    public void SetTabType(RankSystem.ERankType type)
    {
        switch (type)
        {
            case RankSystem.ERankType.all:
                cb_allRank.isChecked = true;
                break;
            case RankSystem.ERankType.friend:
                cb_friendRank.isChecked = true;
                break;
        }
    }

    /// <summary>
    /// Talking guide elements are passed to the guide's talk view. Otherwise the element's enum
    /// picks the settings, quick-play or single-play control to highlight, and any other value is
    /// ignored.
    /// </summary>
    public override void ReciveGuideElement(GuidElement element, bool isvisible)
    {
        if (element.Template.istalking == 1)
        {
            DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetTalkGuide(element, isvisible);
        }
        else
        {
            switch ((EUiGuideType)element.Template.uiEnumType)
            {
                case EUiGuideType.clickSettingInHall:
                    DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject, obj_setting);
                    break;
                case EUiGuideType.quickGame:
                    DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject, btn_quickPlay.gameObject);
                    break;
                case EUiGuideType.clickSingle:
                    DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject, btn_playSingle.gameObject);
                    break;
            }
        }
    }

    /// <summary>
    /// Always requests ranks 1..20, so a refresh returns the global view to its first page.
    /// </summary>
    public void RefreshAllRank()
    {
        DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetGlobalRanking(1, 20, RefreshAllRankCallback);
    }


    private void RefreshAllRankCallback()
    {
        rankSystem.initRankSystem();
    }



    /// <summary>
    /// Showing registers the chat and email delegates again, replays the latest message type,
    /// refreshes the email badge and currency bar, and shows the pet model only if the hall is
    /// top-most. Hiding clears both delegates so MessageManager stops writing into the hidden hall.
    /// </summary>
    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);
        if (isVisible)
        {
            DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").SetBackHallBtnVisible(false);
            DevelopEngine.MonoSingleton<MessageManager>.Instance.ShowPriMsgInHall1 = new MessageManager.ShowPriMsgInHall(showPrivateMsg);
            DevelopEngine.MonoSingleton<MessageManager>.Instance.updateEmailNum = new MessageManager.UpdateMsgNum(this.SetEmailCount);
            DevelopEngine.MonoSingleton<UIManager>.Instance.HideUI("UI_Account");
            // Shows the newest message of the latest received type, which may have arrived while
            // the hall was hidden.
            showPrivateMsg(MonoSingleton<MessageManager>.Instance.LatestChatMsgType);

            if (DevelopEngine.MonoSingleton<MessageManager>.Instance != null)
            {
                SetEmailCount(DevelopEngine.MonoSingleton<MessageManager>.Instance.EmailCount);
            }

            // The pet model is shown only when the hall is the top UI.
            if (DevelopEngine.MonoSingleton<UIManager>.Instance.isInTop("UI_Hall"))
            {
                SetPetModelVisible(true);
            }

            DevelopEngine.GlobalDefine.PlayGame();
            DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").InitNetMain(DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Gold, DevelopEngine.Singleton<GameInfo>.Instance.PlayerRole.Diamond);
        }
        else
        {
            // Restores the back-to-hall button that the visible branch hides.
            DevelopEngine.MonoSingleton<MessageManager>.Instance.ShowPriMsgInHall1 = null;
            DevelopEngine.MonoSingleton<UIManager>.Instance.GetUI<UINetMain>("UI_NetMain").SetBackHallBtnVisible(true);
            DevelopEngine.MonoSingleton<MessageManager>.Instance.updateEmailNum = null;
        }
    }
}
