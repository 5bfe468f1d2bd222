/*
 * Help screen that fills a table of ItemHelp entries from the help table and returns to the
 * settings screen. initHelp keeps the settings type it was opened from, gathers the entries and
 * fills them in row order; OnBack uses that stored type to rebuild the settings screen. Guide
 * elements of type clickHelpClose point at the close object.
 */
using UnityEngine;

using DevelopEngine;

public class UIHelp : UIBase
{

	 
	public UITable table;
	
	private ItemHelp[] items;
	
	private UISetting.ESettingType currtype;
	
	public GameObject obj_close;
	
	public void initHelp(UISetting.ESettingType type)
	{
		currtype = type;
		items = table.GetComponentsInChildren<ItemHelp>(true);
		InitItems();
	}
	
	private void InitItems()
	{
		for (int i = 0; i < items.Length; i++)
		{
			if (i<GameTables.helpTable.Datas.Length)
			{
				HelpTemplate template = GameTables.helpTable.Datas[i];
				// Adding 10 keeps the names two digits long for rows 0 to 88, so their
				// alphabetical order matches row order; e.g. row 0 becomes "item11".
				items[i].name = "item" + (i+1+10);
				// The template ID is passed as the question number, so the entry shows ID+1.
				items[i].InitItemHelp(template.ID,template.question, template.answer);
			}
			else
			{
				items[i].gameObject.SetActive(false);
			}
		}
		
		// Asks the table to lay out again so that hidden and resized entries are placed.
		table.repositionNow = true;
	}
	
	public void OnBack()
	{
		// Unloads this screen before reinitialising settings with the type stored by initHelp.
		UIManager.Instance.UnLoadUI("UI_Help");
		UIManager.Instance.GetUI<UISetting>("UI_Setting").initSetting(currtype);
		UIManager.Instance.ShowUI<UISetting>("UI_Setting");
		OnEvent(ENewGuidEventType.ENewGuidEventType_clickHelpClose);
	}
	
	public override void ReciveGuideElement (GuidElement element, bool isvisible)
	{
		base.ReciveGuideElement (element, isvisible);
		if(element.Template.istalking!=1)
		{
			EUiGuideType type = (EUiGuideType)element.Template.uiEnumType;
			switch(type)
			{
			case EUiGuideType.clickHelpClose:
				UIManager.Instance.GetUI<UIGuide>("UI_Guide").SetGuideVisible(isvisible,(EUiGuideType)element.Template.uiEnumType,gameObject,obj_close);
				
				break;
			}
			
		}
		
		
	}
	
}
