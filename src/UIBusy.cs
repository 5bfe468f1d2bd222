/*
 * Runs the loading overlay in two modes: a plain busy view, or a level introduction listing the
 * level's guide NPCs. ShowIntroduceLevel hides itself again after introduceLeastTime seconds
 * through Invoke, while the plain view stays until another screen hides it.
 */
using System;
using DevelopEngine;
using UnityEngine;

public class UIBusy : DevelopEngine.UIBase
{


    public GameObject obj_noNotice;

    public GameObject obj_oneNotice;
    public GameObject obj_twoNotice;

    public UILabel lab_oneNoticeContent;
    public UILabel lab_twoNoticeTitle;
    public UILabel lab_twoNoticeContent;

    public GameObject obj_introduceLevel;
    public UILabel lab_introduceLevel;
    public UIBusyIntroduceNPC[] npcs;

    /// <summary>
    /// Seconds the level introduction stays up before HideSelf runs.
    /// </summary>
    public float introduceLeastTime;

    public void ShowNoNotice()
    {
        obj_oneNotice.SetActive(false);
        obj_twoNotice.SetActive(false);
        obj_noNotice.SetActive(true);
        obj_introduceLevel.SetActive(false);
        SetVisible(true);
    }


    public void ShowIntroduceLevel(int LevelTemId)
    {
        obj_noNotice.SetActive(false);
        obj_introduceLevel.SetActive(true);
        SetVisible(true);

        LevelTemplate tempLevelTemplate = GameTables.levelTable.Get(LevelTemId);
        lab_introduceLevel.text = "    " + tempLevelTemplate.guideDescription;

        // guideNpcTemIds is a comma-separated list of integer NPC ids, and it must not hold more
        // ids than there are npcs slots. Slots after the last id are hidden below.
        string[] ids = tempLevelTemplate.guideNpcTemIds.Split(',');
        for (int i = 0; i < ids.Length; i++)
        {
            npcs[i].gameObject.SetActive(true);
            npcs[i].InitIntroduceNPC(int.Parse(ids[i]));
            
        }
        for (int i = ids.Length; i < npcs.Length; i++)
        {
            npcs[i].gameObject.SetActive(false);
        }


        Invoke("HideSelf", this.introduceLeastTime);
    }


    private void HideSelf()
    {
        SetVisible(false);
    }

    public override void SetVisible(bool isVisible)
    {
            base.SetVisible(isVisible);
    }

}
