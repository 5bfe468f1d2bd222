/*
 * Shows one trial level entry from table data and hands a play click back through a callback.
 * InitItem must run first, since it stores the callback and the LevelTemplate that the other
 * methods read. It then fills the task text, locks or unlocks the play button by player level, and
 * for guide levels decides whether to show the guide marker.
 */
using UnityEngine;
using DevelopEngine;

public class ItemTrialGame : MonoBehaviour {

	public delegate void PlaySingleGameCallBack(int levelTemId);
	public UILabel lab_taskContext;
	public UILabel lab_reward;
	public UILabel lab_levelName;
	public UILabel lab_play;
	private LevelTemplate levelTem;
	PlaySingleGameCallBack playSingleGameCallBack;
	Color normalLabColor = new Color(0.3f,0.69f,0.02f);
	Color normalBtnSpColor = new Color(1,1,1);
	Color enableLabColor = new Color(0.22f,0.45f,0.0f);
	Color enableBtnSpColor = new Color(0.5f,0.5f,0.5f);
	public UISprite sp_playBG;
	public UIButton btn_play;
    public UILabel lab_minLevel;
    public UISprite sp_Guide;
	public void InitItem(int LevelTemId, PlaySingleGameCallBack callBack)
	{
        // The marker is hidden first so a reused item never keeps it from a previous level; only
        // LevelSubType 1 can turn it back on.
        sp_Guide.gameObject.SetActive(false);
		playSingleGameCallBack = callBack;
		levelTem = GameTables.levelTable.Get(LevelTemId);
		ShowTaskInfo(levelTem.taskId);
		UpdateMinLevel(levelTem.RoleLevelMin);
        if (levelTem.LevelSubType == 1)
        {
            CheckShouldGuide();
        }
	}

    void CheckShouldGuide()
    {
        int transciptIndex = GameTables.getLevelGuideTranscriptIndex(levelTem);
        // Shown only for the next guide level: with newLevel 2, the level whose transcript index
        // is 3 gets the marker.
        if (Singleton<GameInfo>.Instance.user.newLevel + 1 == transciptIndex)
        {
            sp_Guide.gameObject.SetActive(true);
        }
        else
        {
            sp_Guide.gameObject.SetActive(false);
        }
    }

	public void ShowTaskInfo(int taskId)
	{
		LevelTaskTemplate levelTaskTemplate = GameTables.levelTaskTable.Get(taskId);
		// With no task template, the labels keep whatever text they had before.
		if (levelTaskTemplate != null)
		{
			lab_levelName.text = levelTaskTemplate.Name;
			lab_taskContext.enabled = true;
			lab_taskContext.text = levelTaskTemplate.Description;
			AwardGoods(levelTaskTemplate);
		}
	}

	void AwardGoods(LevelTaskTemplate levelTaskTemplate)
	{
		lab_reward.text = levelTaskTemplate.copyAward;
	}

    public void UpdateMinLevel(int minLevel)
    {
        lab_minLevel.text = minLevel.ToString();
		// Disabling the collider stops the button receiving clicks, and the dimmed colors mark it
		// as locked.
		if (Singleton<GameInfo>.Instance.PlayerRole.CurrLevel < minLevel)
		{
			btn_play.GetComponent<BoxCollider>().enabled = false;
			sp_playBG.color = enableBtnSpColor;
			lab_play.color = enableLabColor;
		}else
		{
			btn_play.GetComponent<BoxCollider>().enabled = true;
			sp_playBG.color = normalBtnSpColor;
			lab_play.color = normalLabColor;
		}
    }

	void OnPlayClick()
	{
        playSingleGameCallBack(levelTem.ID);
	}
}
