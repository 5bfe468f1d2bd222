/*
 * Pet detail window. InitPetInfo stores the pet and whether it belongs to the player or a friend,
 * InitView fills the fixed parts, and UpdatePet refreshes the rest. UpdatePet is also the callback
 * handed to MsgLoop for feed and star-up requests, so a reply redraws the whole view. The two
 * MeterialManager slots report their chosen material through SetCostView, which keeps each slot's
 * exp and shows the sum. Feeding and star-up are gated by TestBuyCondition and
 * TestUpStarCondition. Once UpdatePet has run, Update re-checks the feed cooldown about once per
 * second.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DevelopEngine;

public class UIPetInfo : UIBase
{
    /// <summary>
    /// Title sprite names for the player's own pet and for another player's pet, chosen in
    /// InitView.
    /// </summary>
    private const string TITLE_ZIJI = "jinglingxinxi";
    private const string TITLE_TAREN = "haoyoujingling";
    /// <summary>
    /// Selects the title sprite and whether the come-record button is shown.
    /// </summary>
    public enum EPetInfoType
    {
        mine,
        other
    }

    public StarLevelInPetMain obj_starLevel;
    public UISprite sp_title;
    public UISprite sp_petLevel;
    public UISprite sp_petIcon;
    public UISprite sp_meterial1;
    public UISprite sp_meterial2;
    public UISprite sp_goldDiamondCost;
    public UILabel lab_petName;
    public UILabel lab_petLevel;
    public UILabel lab_feedCound;
    public UILabel lab_maxFeedCount;
    public UILabel lab_petType;
    public UILabel lab_petCD;
    public UILabel lab_meterial1_count;
    public UILabel lab_meterial2_count;
    public UILabel lab_goldCount;
    public UILabel lab_addExp;
    public UILabel lab_petSign;
    public UILabel lab_hp;
    public UILabel lab_mp;
    public UILabel lab_move;
    public UILabel lab_draw;
    public UILabel lab_hpAdd;
    public UILabel lab_mpAdd;
    public UILabel lab_moveAdd;
    public UILabel lab_drawAdd;
    public UILabel lab_potentialValue;
    public UILabel lab_potential;
    public GameObject obj_attr;
    public GameObject obj_petSkill;
    public GameObject obj_downSide;
    public GameObject obj_upSide;
    public GameObject obj_potential;
    public GameObject obj_addStar;
    public GameObject obj_addExp;
    public GameObject obj_goldDiamondCost;
    public GameObject obj_meterialCost;
    private PetInfo petInfo;
    private EPetInfoType petInfoType;
    public GameObject obj_comeRecord;
    public MeterialManager meterialManager1;
    public MeterialManager meterialManager2;
    public UIPanel panel1;
    public UIPanel panel2;
    public UIGrid gridSkill;
    private ItemPetSkill[] itemPetSkills;
    public UIButton btn_DegraceCd;
    /// <summary>
    /// Reused list holding the two material uids, slot 1 then slot 2, sent with a feed request. It
    /// is cleared before every feed.
    /// </summary>
    private List<long> feedItems = new List<long>();
    /// <summary>
    /// Sum of index1AddExp and index2AddExp, recomputed in SetCostView.
    /// </summary>
    private int addExp;
    /// <summary>
    /// Last exp reported by slot 1. It is kept when only slot 2 reports.
    /// </summary>
    private int index1AddExp;
    private int index2AddExp;
    /// <summary>
    /// True shows the upper side and false the lower side; ChangeSide flips it.
    /// </summary>
    private bool currentSide;
    public UIPanel panel_skillPanel;
    /// <summary>
    /// Set from the guide element's disappear event type in ReciveGuideElement.
    /// </summary>
    private ENewGuidEventType nowEventType;
    public GameObject obj_clickFeed;
    public GameObject obj_degraceCD;
    public UIScrollBar scrollBar1;
    public UIScrollBar scrollBar2;
    /// <summary>
    /// Set by TestInCD from the pet's remaining cooldown seconds.
    /// </summary>
    private bool isInCD;
    /// <summary>
    /// Stays false until the first UpdatePet, so Update does no cooldown polling before then.
    /// </summary>
    private bool isStartCDTest;
    /// <summary>
    /// Frame time accumulated by Update toward the next one-second check.
    /// </summary>
    private float countTime;

    public void InitPetInfo(EPetInfoType type,PetInfo petInfo)
    {
        this.petInfo = petInfo;
        petInfoType = type;
        InitView();
    }


    /// <summary>
    /// Sets the title by view type, then the icon, name and signature, then calls UpdatePet, and
    /// finally resets the view to the upper side and fills the potential labels.
    /// </summary>
    private void InitView()
    {
        switch (petInfoType)
        {
            case EPetInfoType.mine:
                sp_title.spriteName = TITLE_ZIJI;
                obj_comeRecord.SetActive(true);
                break;
            case EPetInfoType.other:
                sp_title.spriteName = TITLE_TAREN;
                obj_comeRecord.SetActive(false);
                break;
        }
        ToolsBasic.SetSPandFit(sp_petIcon, GameTables.petTable.Get(petInfo.petid).UiIcoName);
        lab_petName.text = petInfo.petName;
        lab_petSign.text = petInfo.description;
        UpdatePet();
        InitSkill();
        currentSide = true;
        SetSide();
        SetProtential();
    }

    /// <summary>
    /// Each InitMeterial calls SetCostView back before it returns, so once both lines have run the
    /// cost labels and exp total reflect both slots.
    /// </summary>
    private void UpdateCost()
    {
        meterialManager1.InitMeterial(petInfo, 1, panel1, new MeterialManager.ChangeTargetView(SetCostView),this);
        meterialManager2.InitMeterial(petInfo, 2, panel2, new MeterialManager.ChangeTargetView(SetCostView),this);
    }

    /// <summary>
    /// At max level the next star is shown flashing instead of exp. Otherwise the exp total is
    /// written.
    /// </summary>
    private void UpdateAddExpAddStar()
    {
        if(petInfo.IsMaxLevel())
        {
            obj_starLevel.OpenPetStarAlpha(petInfo.StarLevel + 1);
        }
        else
        {
            obj_starLevel.StopPetStarAlpha();
            lab_addExp.text = addExp.ToString();
        }
    }

    private void UpdateMeterialCount()
    {
        // At max level the slots are in star-up mode, which has no star list to refresh.
        if (!petInfo.IsMaxLevel())
        {
            meterialManager1.UpdateMyMeterialCount();
            meterialManager2.UpdateMyMeterialCount();
        }
    }

    private void UpdateFeedCount()
    {
        lab_feedCound.text = petInfo.FeedCount.ToString();
        lab_maxFeedCount.text = petInfo.DayFeedCount.ToString();
    }

    private void UpdateStarLevel()
    {
        obj_starLevel.InitStarLevle(petInfo.StarLevel);
    }
    private void UpdateLevel()
    {
        lab_petLevel.text = petInfo.level.ToString();
        sp_petLevel.fillAmount = petInfo.GetExpPersent();
    }
    /// <summary>
    /// Combat type 1 hides the attribute block, and type 0 shows current values plus the gain to
    /// the next level. For example, Hp 100 with a next-level target of 120 shows 20. Move and draw
    /// gains are rounded to 2 decimals, and any other type leaves the block as it was.
    /// </summary>
    private void UpdateAttr()
    {
        if(petInfo.PetCombatType==1)
        {
            obj_attr.SetActive(false);
        }
        else if(petInfo.PetCombatType==0)
        {
            obj_attr.SetActive(true);
            lab_hp.text = petInfo.Hp.ToString();
            lab_mp.text = petInfo.Mp.ToString();
            lab_draw.text = petInfo.DrawSpeed.ToString();
            lab_move.text = petInfo.MoveSpeed.ToString();
            lab_hpAdd.text = (petInfo.GetTargetHp(petInfo.level + 1) - petInfo.Hp).ToString();
            lab_mpAdd.text = (petInfo.GetTargetMp(petInfo.level + 1) - petInfo.Mp).ToString();
            lab_moveAdd.text = Math.Round((petInfo.GetTargetMove(petInfo.level + 1) - petInfo.MoveSpeed),2).ToString();
            lab_drawAdd.text = Math.Round((petInfo.GetTargetDraw(petInfo.level + 1) - petInfo.DrawSpeed), 2).ToString();
        }
    }

    /// <summary>
    /// Combat type 0 fills one skill item per skill in order, hides the leftover items, and
    /// repositions the grid.
    /// </summary>
    private void InitSkill()
    {
        if (petInfo.PetCombatType == 1)
        {
            obj_petSkill.SetActive(false);
        }
        else if(petInfo.PetCombatType == 0)
        {
            obj_petSkill.SetActive(true);
            itemPetSkills = gridSkill.GetComponentsInChildren<ItemPetSkill>(true);
            for (int i = 0; i < itemPetSkills.Length; i++)
            {
                if (i < petInfo.SkillList.Count)
                {
                    itemPetSkills[i].InitItemPetSkill(petInfo.SkillList[i], petInfo,this);
                    itemPetSkills[i].gameObject.SetActive(true);
                }
                else
                {
                    itemPetSkills[i].gameObject.SetActive(false);
                }
            }
            gridSkill.repositionNow = true;
        }
    }

    /// <summary>
    /// UpdateCost runs first so the material slots report back and set the cost and exp labels.
    /// Setting isStartCDTest here turns on the once-per-second cooldown polling in Update.
    /// </summary>
    public void UpdatePet()
    {
        UpdateCost();
        UpdateLevel();
        UpdateStarLevel();
        TestInCD();
        UpdateAttr();
        UpdateFeedCount();
        UpdateMeterialCount();
        isStartCDTest = true;
        InitSkill();
        SetAddVisible();
        TestInCD();
    }

    /// <summary>
    /// The four next-level gain labels are hidden only when the level is exactly 50.
    /// </summary>
    public void SetAddVisible()
    {
        if(petInfo.level==50)
        {
            lab_hpAdd.gameObject.SetActive(false);
            lab_mpAdd.gameObject.SetActive(false);
            lab_moveAdd.gameObject.SetActive(false);
            lab_drawAdd.gameObject.SetActive(false);
        }
        else
        {
            lab_hpAdd.gameObject.SetActive(true);
            lab_mpAdd.gameObject.SetActive(true);
            lab_moveAdd.gameObject.SetActive(true);
            lab_drawAdd.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Passed to MsgLoop as the star-up callback to show the celebration window for this pet.
    /// </summary>
    public void OnCeleBrate(UICelebrate.ECelebrateType type)
    {
        UIManager.Instance.GetUI<UICelebrate>(UINames.uiCelebrate).InitCelebratePet(type, petInfo);
        UIManager.Instance.ShowUI<UICelebrate>(UINames.uiCelebrate);
    }

    /// <summary>
    /// Star-up mode takes the item template from the item table, shows the star section and the
    /// star-up gold cost, and hides the star and cost parts at star 5. Feed mode takes the template
    /// from the item system by id and star and shows the feed gold from the resolve template for
    /// the current level and star. An index other than 1 or 2, such as the 0 sent for a fully maxed
    /// pet, only recomputes the total.
    /// </summary>
    public void SetCostView(int meterialIndex,int meterialId, int meterialItemId, bool isUpStarFeed,int meterialNeedCount, int meterialStar,int addExp)
    {
        ItemTemplate itemTempalte=null;
        int templateId = ToolsBasic.GetTemplateId(petInfo.level, petInfo.StarLevel);
        PetResolveTemplate petResolveTempalte = GameTables.petResolveTable.Get(templateId);
        if(isUpStarFeed)
        {
            itemTempalte = GameTables.itemTable.Get(meterialItemId);
            obj_addExp.SetActive(false);
            obj_addStar.SetActive(true);
            obj_meterialCost.SetActive(true);
            if (petInfo.StarLevel == 5)
            {
                obj_addStar.SetActive(false);
                obj_meterialCost.SetActive(false);
            }
            lab_goldCount.text = petInfo.GetUpStarGoldCost().ToString();

        }
        else
        {
            itemTempalte = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemtemplate(meterialId, meterialStar);
            obj_addExp.SetActive(true);
            obj_addStar.SetActive(false);
            obj_meterialCost.SetActive(true);
            lab_goldCount.text = petResolveTempalte.FeedGold.ToString();
        }
        switch (meterialIndex)
        {
            case 1:
                sp_meterial1.spriteName = itemTempalte.QuickIco;
                lab_meterial1_count.text = meterialNeedCount.ToString();
                index1AddExp = addExp;
                break;
            case 2:
                sp_meterial2.spriteName = itemTempalte.QuickIco;
                lab_meterial2_count.text = meterialNeedCount.ToString();
                index2AddExp = addExp;
                break;
        }
        // With slot 1 at 30 and slot 2 at 50 the total is 80. If slot 2 then switches to a star
        // worth 70, the total becomes 100 because slot 1's value is kept.
        this.addExp = index1AddExp + index2AddExp;
        UpdateAddExpAddStar();
    }

    /// <summary>
    /// Closes any pop box and refreshes the pet main window before showing it, then unloads this
    /// window.
    /// </summary>
    void OnBackClick()
    {
        UIManager.Instance.UnLoadUI(UINames.uiPopBox);
        UIManager.Instance.GetUI<UIPetMain>(UINames.uiPetMain).UpdatePet();
        UIManager.Instance.ShowUI<UIPetMain>(UINames.uiPetMain);
        UIManager.Instance.UnLoadUI(UINames.uiPetInfo);
    }

    void SetCDView()
    {
        if (isInCD)
        {
            // During cooldown the label shows time formatted from the last feed time and the daily
            // feed CD.
            lab_petCD.text = ToolsBasic.FormatTime(petInfo.LastFeedTime,petInfo.DayFeedCd);
        }
        else
        {
            lab_petCD.text = "可喂养";
        }

        // The speed-up button is visible only while the cooldown is running.
        btn_DegraceCd.gameObject.SetActive(isInCD);
    }

    /// <summary>
    /// Any remaining cooldown second counts as in cooldown, and the label and button are redrawn
    /// each time.
    /// </summary>
    private void TestInCD()
    {
        if (petInfo.CDTimeSecond > 0)
        {
            isInCD = true;
        }
        else
        {
            isInCD = false;
        }
        SetCDView();
    }

    void Update()
    {
        if (isStartCDTest)
        {
            countTime += Time.deltaTime;
            if(countTime>=1f)
            {
                // Subtracting one rather than zeroing carries leftover time over, so 1.02 becomes
                // 0.02. A long frame that reaches 2.5 leaves 1.5, which triggers again on the next
                // frame.
                countTime--;
                TestInCD();
            }
        }
    }

    void OnFeedClick()
    {
        if (TestBuyCondition())
        {
            feedItems.Clear();
            feedItems.Add(meterialManager1.GetMeterialUid());
            feedItems.Add(meterialManager2.GetMeterialUid());
            uint playerId 
                = 0;

            // A friend's pet is fed under the friend's uid and the player's own pet under the
            // player's id. Any other window type sends 0.
            if (MainGame.Instance.currentUIPetmainType == UIPetMain.EUIPtemainType.friend)
            {
                playerId = MainGame.Instance.nowFeedFriendUid;
            }
            else if(MainGame.Instance.currentUIPetmainType == UIPetMain.EUIPtemainType.mine)
            {
                playerId = Singleton<GameInfo>.Instance.user.userId;
            }
            
            MsgLoop.Instance.FeedOnePet(petInfo.uid, feedItems,playerId, new MsgLoop.UpdatePetViewCallBack(UpdatePet),null);
        }
    }

    /// <summary>
    /// Both checks run, so both notices can appear. A material uid of 0 means the player has no
    /// item of the chosen template.
    /// </summary>
    private bool TestBuyCondition()
    {
        bool GalriVoFlag = true;
        if(isInCD)
        {
            UIManager.Instance.GetUI<UINotice>(UINames.uiNotice).ShowNotice("精灵正在消化中，请加速后再喂养");
            GalriVoFlag=false;
        }
        if(meterialManager1.GetMeterialUid()==0||meterialManager2.GetMeterialUid()==0)
        {
            UIManager.Instance.GetUI<UINotice>(UINames.uiNotice).ShowNotice("您的材料不足，去收集更多的材料吧！");
            GalriVoFlag = false;
        }
        return GalriVoFlag;
    }

    void OnUpstarClick()
    {
        if (TestUpStarCondition())
        {
            MsgLoop.Instance.AddPetStar(petInfo.uid, new MsgLoop.UpdatePetViewCallBack(UpdatePet), new MsgLoop.UpPetStarLevelCallBack(OnCeleBrate));
        }
    }

    /// <summary>
    /// Both slots must hold enough of their star-up item; otherwise one shortage notice is shown.
    /// </summary>
    private bool TestUpStarCondition()
    {
        bool GalriVoFlag = true;
        if (meterialManager1.CanUpstar() && meterialManager2.CanUpstar())
        {
            GalriVoFlag = true;
        }
        else
        {
            GalriVoFlag = false;
            UIManager.Instance.GetUI<UINotice>(UINames.uiNotice).ShowNotice("您的材料不足，去收集更多的材料吧！");
        }
        return GalriVoFlag;
    }

    void OnDegraceCdClick()
    {
        // Once today's feed count has reached the daily limit, the dialog warns that no more
        // feeding is possible today but still offers the diamond speed-up. Both dialogs call
        // DegraceCd on confirm.
        if(petInfo.FeedCount==petInfo.DayFeedCount)
        {
            UIManager.Instance.GetUI<UIMessageBox>(UINames.uiMessageBox).ShowMessageBox("提示", "您今天已经不能再喂养该精灵了，是否依旧使用："+petInfo.GetdeGreceCdDiamondCount()+ "个钻石来加快精灵消化，清除喂养CD", "取消", null, "确定", new UIMessageBox.DelegeCallBack(DegraceCd));
        }
        else
        {
            UIManager.Instance.GetUI<UIMessageBox>(UINames.uiMessageBox).ShowMessageBoxWithPrice("是否加速消化？", UIMessageBox.EPriceType.diamond, petInfo.GetdeGreceCdDiamondCount(), "取消", null, "确定", new UIMessageBox.DelegeCallBack(DegraceCd));
        }
    }

    private void DegraceCd()
    {
        // The diamond balance is checked locally before any request. The player id is chosen as in
        // OnFeedClick, and any other window type sends nothing.
        if (Singleton<GameInfo>.Instance.PlayerRole.Diamond < petInfo.GetdeGreceCdDiamondCount())
        {
            UIManager.Instance.GetUI<UINotice>(UINames.uiNotice).ShowNotice("您的钻石不够，先去购买钻石吧！");
        }
        else if(MainGame.Instance.currentUIPetmainType == UIPetMain.EUIPtemainType.mine)
        {
            MsgLoop.Instance.DegraceCd(petInfo.uid,Singleton<GameInfo>.Instance.user.userId, new MsgLoop.DegraceCdRes(DegraceCDSuceed), new MsgLoop.DegraceCdRes(DegraceCDFail));
        }
        else if(MainGame.Instance.currentUIPetmainType == UIPetMain.EUIPtemainType.friend)
        {
            MsgLoop.Instance.DegraceCd(petInfo.uid, MainGame.Instance.nowFeedFriendUid ,new MsgLoop.DegraceCdRes(DegraceCDSuceed), new MsgLoop.DegraceCdRes(DegraceCDFail));
        }
    }

    /// <summary>
    /// Re-checks the cooldown right away and raises the guide event for a successful speed-up.
    /// </summary>
    private void DegraceCDSuceed()
    {
        TestInCD();
        OnEvent(ENewGuidEventType.ENewGuidEventType_AddCdSpeedSuccess);
    }

    private void DegraceCDFail()
    {

    }

    /// <summary>
    /// This window is hidden while the come-record window is shown.
    /// </summary>
    void ComeRecordClick()
    {
        UIManager.Instance.GetUI<UIComeRecord>(UINames.uiComeRecord).initComeRecord(petInfo);
        UIManager.Instance.ShowUI<UIComeRecord>(UINames.uiComeRecord);
        SetVisible(false);
    }

    void ChangeSide()
    {
        if (currentSide)
        {
            currentSide = false;
            SetSide();
        }
        else
        {
            currentSide = true;
            SetSide();
        }
    }

    void SetSide()
    {
        if (currentSide)
        {
            obj_downSide.SetActive(false);
            obj_upSide.SetActive(true);
        }
        else
        {
            obj_upSide.SetActive(false);
            obj_downSide.SetActive(true);
        }
    }

    /// <summary>
    /// Combat type 0 shows the potential value and text with one type label. Type 1 shows the other
    /// label and hides the potential block.
    /// </summary>
    void SetProtential()
    {
        if (petInfo.PetCombatType == 0)
        {
            lab_potentialValue.text = petInfo.GetPotentialValue().ToString();
            lab_potential.text = petInfo.GetPotential();
            lab_petType.text = "战";
            obj_potential.SetActive(true);
        }
        else if (petInfo.PetCombatType == 1)
        {
            lab_petType.text = "材";
            obj_potential.SetActive(false);
        }
    }

    void onMeterial1Click()
    {
        meterialManager1.SmallMeterialClick();
    }

    void onMeterial2Click()
    {
        meterialManager2.SmallMeterialClick();
    }

    /// <summary>
    /// Talking elements go to the talk guide. Other elements record their disappear event and point
    /// the guide at the feed button or the speed-up button, and other guide types are ignored.
    /// </summary>
    public void ReciveGuideElement(GuidElement element, bool isvisible)
    {
        if (element.Template.istalking == 1)
        {
            UIManager.Instance.GetUI<UIGuide>(UINames.uiGuide).SetTalkGuide(element, isvisible);
        }
        else
        {
            nowEventType = (ENewGuidEventType)element.Template.disappearEventType;
            switch ((EUiGuideType)element.Template.uiEnumType)
            {
                case EUiGuideType.feedPet:
                    UIManager.Instance.GetUI<UIGuide>(UINames.uiGuide).SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject, obj_clickFeed);
                    break;
                case EUiGuideType.degraceCD:
                    UIManager.Instance.GetUI<UIGuide>(UINames.uiGuide).SetGuideVisible(isvisible, (EUiGuideType)element.Template.uiEnumType, this.gameObject, obj_degraceCD);
                    break;
            }
        }
    }
}
