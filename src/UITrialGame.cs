/*
 * Builds the trial level list from every level marked IsTranscript and sorts it by ShowPriority.
 * Guide levels are dropped once the user has passed all of them. The remaining levels fill pooled
 * ItemTrialGame entries, whose play clicks unload all UI and start a transcript fight.
 */
using System;
using System.Collections.Generic;
using DevelopEngine;
using UnityEngine;

public class UITrialGame: UIBase 
{
    public UIPanel panel_content;
    public UIGrid grid_content;

    ItemTrialGame[] items;
	
    List<LevelTemplate> levelTems;
    public void InitUITrialGame()
    {
        items = panel_content.GetComponentsInChildren<ItemTrialGame>(true);
        
		levelTems = new List<LevelTemplate>();

		foreach(LevelTemplate c in GameTables.levelTable.Datas)
		{
			if(c.IsTranscript == 1)
			{
		        levelTems.Add(c);
			}
		}

		// Sorts ascending by ShowPriority; List.Sort is not stable, so levels with equal priority
		// may appear in any order.
		levelTems.Sort(RankListRule);

        // With 3 guide levels (LevelSubType 1), a newLevel of 3 or more removes all of them.
        if (Singleton<GameInfo>.Instance.user.newLevel >= GetNewGuideTranscriptCount())
        {
            // Walking backwards keeps RemoveAt from shifting an unvisited element into the current
            // index.
            for(int i = levelTems.Count - 1 ; i > -1; i--)
            {
                if (levelTems[i].LevelSubType == 1)
                {
                    levelTems.RemoveAt(i);
                }
            }
        }
        for (int i = 0; i < items.Length; i++)
        {
            if (i < levelTems.Count)
            {
                items[i].InitItem(levelTems[i].ID, PlaySingleCallBack);
				// Names start at "10", so every entry name has two digits up to the 90th entry.
				items[i].name = (i + 10).ToString();
                items[i].gameObject.SetActive(true);
            }
            else
            {
                items[i].gameObject.SetActive(false);
            }
        }
        grid_content.repositionNow = true;
    }
    public void PlaySingleCallBack(int levelTemId)
    {
        // All UI is unloaded before the fight is created.
        MonoSingleton<UIManager>.Instance.UnLoadAll();
        FighterManager.CreateFighter(EFighterType.EFighterType_Transcript, levelTemId);
    }

    void OnBackClick()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UIHall>("UI_Hall").InitHall();
        MonoSingleton<UIManager>.Instance.ShowUI<UIHall>("UI_Hall");
        MonoSingleton<UIManager>.Instance.HideUI("UI_TrialGame");
    }

	public int RankListRule(LevelTemplate a, LevelTemplate b)
	{
		if (a.ShowPriority > b.ShowPriority)
		{
			return 1;
		}
		else if (a.ShowPriority < b.ShowPriority)
		{
			return -1;
		}
		else if (a.ShowPriority == b.ShowPriority)
		{
			return 0;
		}

		return a.ShowPriority - b.ShowPriority;
	}

    public int GetNewGuideTranscriptCount()
    {
        int count = 0;
        for (int i = 0; i < levelTems.Count; i++)
        {
            if (levelTems[i].LevelSubType == 1)
            {
                count++;
            }
        }
        return count;
    }
}
