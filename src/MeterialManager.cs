/*
 * Drives one material slot (index 1 or 2) of the pet detail view. InitMeterial picks feed mode or
 * star-up mode. In feed mode the slot lists star variants of the pet's feed material and the
 * player can pick a star. In star-up mode only the item whose star matches the required star-up
 * material is shown. A pet at max level with star 5 hides the panel. Each choice is reported to
 * the owning view through the ChangeTargetView callback. After every refill the panel's position
 * and clip range are reset. GetMeterialUid, CanUpstar and UpdateMyMeterialCount rely on fields
 * that InitMeterial stored first.
 */
using UnityEngine;
using DevelopEngine;

public class MeterialManager : MonoBehaviour
{
    /// <summary>
    /// Feed material id; combined with meterialStar it selects an item template.
    /// </summary>
    private int meterialId;
    /// <summary>
    /// Star-up material item id, set only in star-up mode.
    /// </summary>
    private int meterialItemId;
    private UIPanel panel;
    private int meterialCount;
    private int meterialStar;
    private PetInfo petInfo;
    /// <summary>
    /// One-based slot number, used to index the pet's material lists and to pick the pop box
    /// position.
    /// </summary>
    private int index;
    private ItemMeterial[] itemMeterials;
    private Vector3 initPanelPost;
    /// <summary>
    /// Clip range restored by adjustPanel whenever the item list is rebuilt.
    /// </summary>
    private Vector4 initPanelclip;
    private ChangeTargetView changeTargetCallback;
    public bool isUpstarFeed;
    private UIPetInfo uiPetinfo;

    /// <summary>
    /// The parameters are slot index, feed material id, star-up item id, mode flag, needed count,
    /// chosen star and exp gained.
    /// </summary>
    public delegate void ChangeTargetView(int meterialIndex,int meterialId, int meterialItemid,bool isUpstarFeed, int meterialNeedCount,int meterialStar,int addExp);

    /// <summary>
    /// Shows the material's name in the pop box at a fixed point for slot 1 or 2. Any other index
    /// leaves the point at the origin. The name comes from the star-1 template of meterialId.
    /// </summary>
    public void SmallMeterialClick()
    {
        float x=0f;
        float y=0f;
        if (index == 1)
        {
            x = 227.2f;
            y = -187f;
        }
        else if (index == 2)
        {
            x = 340.8f;
            y = -187f;
        }
        Vector3 GalriVoPos = new Vector3(x, y, 0);
        UIManager.Instance.GetUI<UIPopBox>(UINames.uiPopBox).ShowDes(GalriVoPos, Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemtemplate(meterialId,1).Name);
    }

    /// <summary>
    /// Re-runs the feed setup with the current star, which rebuilds every item view and resets the
    /// panel.
    /// </summary>
    public void UpdateMyMeterialCount()
    {
        setMeterialPanelFeed(panel, meterialId, meterialStar);
    }

    /// <summary>
    /// Maps nowCount onto 0..1 over maxCount-2 steps and clamps. For example, maxCount 6 and
    /// nowCount 3 give 1/4 * 2 = 0.5, and nowCount 8 gives 1.75, which is clamped to 1.
    /// </summary>
    private void SetScrollBar(UIScrollBar scrollBar,int maxCount,int nowCount)
    {
        float value = 1f / (maxCount-2) * (nowCount-1);
        if(value>1)
        {
            value = 1f;
        }
        if (value < 0)
        {
            value = 0f;
        }
        scrollBar.scrollValue = value;
    }

    /// <summary>
    /// The panel is activated first and deactivated again for a pet at max level and star 5. That
    /// case reports index 0 with the star-up flag, so the receiver hides the star and cost parts
    /// and matches no slot.
    /// </summary>
    public void InitMeterial(PetInfo petinfo, int index, UIPanel panel, ChangeTargetView callback, UIPetInfo uiPetinfo)
    {
        this.uiPetinfo = uiPetinfo;
        petInfo = petinfo;
        this.panel = panel;
        changeTargetCallback = callback;
        this.panel.gameObject.SetActive(true);
        if (petinfo.IsMaxLevel()&&petinfo.StarLevel==5)
        {
            this.panel.gameObject.SetActive(false);
            changeTargetCallback(0,0,0,true,0,0,0);
            return;
        }
        this.index = index;
        // Fixed start position for the scrolling panel, restored by adjustPanel.
        initPanelPost = new Vector3(-24f, 0f, -1f);
        initPanelclip = new Vector4(73.3f, 0f, 284.7f, 156.17f);
        itemMeterials = panel.GetComponentsInChildren<ItemMeterial>(true);
        if (petinfo.IsMaxLevel())
        {
            // The index is one-based, so slot 1 reads list element 0.
            PetMeterial petMeterial = petInfo.GetUpStarMeterials()[this.index - 1];
            meterialItemId = petMeterial.MeterialItemId;
            meterialCount = petMeterial.MeterialNeedCount;
            isUpstarFeed = true;
            SetMeterialPanelUpstar(this.panel, meterialItemId);
        }
        else
        {
            PetMeterial petMeterial = petInfo.GetMeterials()[this.index - 1];
            this.meterialId = petMeterial.MeterialId;
            this.meterialCount = petMeterial.MeterialNeedCount;
            // Feed mode always starts at star 1 until the player picks another star.
            this.meterialStar = 1;
            isUpstarFeed = false;
            setMeterialPanelFeed(this.panel, meterialId, meterialStar);
        }
        // A star-up gives no exp, so only the feed branch reads its material's exp.
        changeTargetCallback(this.index, meterialId,meterialItemId,isUpstarFeed, meterialCount, meterialStar, isUpstarFeed ? 0 : (int)Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemtemplate(meterialId,meterialStar).EffectValue);
    }

    private void setMeterialPanelFeed(UIPanel panel, int meterialId,int meteriaStarLevel)
    {
        // Every item stays active. Only the one whose star equals the chosen star is initialised
        // as selected, and each item gets ChangeTargetMeterialStar so that a click reports its
        // star back here.
        foreach (ItemMeterial itemMeterial in itemMeterials)
        {
            itemMeterial.gameObject.SetActive(true);
            if (itemMeterial.MeterialStar == meteriaStarLevel)
            {
                itemMeterial.InitMeterial(this.meterialId, true, new ItemMeterial.ChangeTargetStar(ChangeTargetMeterialStar));
            }
            else
            {
                itemMeterial.InitMeterial(this.meterialId, false, new ItemMeterial.ChangeTargetStar(ChangeTargetMeterialStar));
            }
        }
        adjustPanel();
    }

    /// <summary>
    /// Hides all items and shows only the one whose MeterialStar equals the star-up item's star
    /// level. It is initialised with the item's sub type and a null callback, so it reports no star
    /// changes.
    /// </summary>
    private void SetMeterialPanelUpstar(UIPanel panel, int meterialItemId)
    {
        ItemTemplate itemTempalte = GameTables.itemTable.Get(meterialItemId);
        for (int i = 0; i < itemMeterials.Length; i++)
        {
            itemMeterials[i].gameObject.SetActive(false);
            if (itemMeterials[i].MeterialStar == itemTempalte.StarLevel)
            {
                itemMeterials[i].InitMeterial(itemTempalte.ItemSubType, true, null);
                itemMeterials[i].gameObject.SetActive(true);
            }
        }
        adjustPanel();
    }

    /// <summary>
    /// Any SpringPanel is disabled first so that a running spring animation does not move the panel
    /// after its position is reset. Position and clip are then restored, and the grid is
    /// repositioned.
    /// </summary>
    public void adjustPanel()
    {
        SpringPanel springpanel = panel.gameObject.GetComponent<SpringPanel>();
        if(springpanel!=null)
        {
            springpanel.enabled = false;
        }
        panel.gameObject.transform.localPosition = initPanelPost;
        panel.clipRange = initPanelclip;
        panel.gameObject.transform.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// A click on the star already chosen does nothing. Otherwise the selection marks are redrawn,
    /// and the owner is told the new star together with the exp from that star's template.
    /// </summary>
    private void ChangeTargetMeterialStar(int meterialStar,int exp)
    {
        if(meterialStar!=this.meterialStar)
        {
            this.meterialStar = meterialStar;
            foreach (ItemMeterial itemMeterial in itemMeterials)
            {
                if(itemMeterial.MeterialStar==this.meterialStar)
                {
                    itemMeterial.InitItemSelectedView(true);
                }
                else
                {
                    itemMeterial.InitItemSelectedView(false);
                }
            }
            changeTargetCallback(index,meterialId,meterialItemId,isUpstarFeed,meterialCount,meterialStar, (int)Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemtemplate(meterialId, meterialStar).EffectValue);
        }
    }

    /// <summary>
    /// Looks up the template for meterialId at the chosen star, then the uid of the player's item
    /// with that template id. UIPetInfo treats a result of 0 as missing material.
    /// </summary>
    public long GetMeterialUid()
    {
        long meterialUid = 0;

        ItemTemplate itemTempalte = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemtemplate(meterialId, meterialStar);
        meterialUid = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemUid(itemTempalte.ID);
        return meterialUid;
    }

    /// <summary>
    /// True when the owned count of the star-up item reaches the needed count; an equal count
    /// passes.
    /// </summary>
    public bool CanUpstar()
    {
        bool GalriVoFlag = false;
        long uId = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemUid(meterialItemId);
        int count = Singleton<GameInfo>.Instance.PlayerRole.ItemSystem.GetItemCount(uId);
        if(count < meterialCount)
        {
            GalriVoFlag = false;
        }
        else
        {
            GalriVoFlag = true;
        }
        return GalriVoFlag;
    }
}
