/*
 * Drives character creation. InitRoleCreate wires up the portraits and splits the configured name
 * lists, and a selected portrait triggers RandomName for its role. On submit, the nickname is
 * trimmed and checked in order: a role is chosen, the weighted length fits, and no local sensitive
 * word appears. Only then does the screen report an analytics event and request role creation. A
 * name equal to the last generated one is reported as random, anything else as custom.
 * SensitiveCallBack reaches the same outcome when the check result arrives as JSON with a status
 * field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevelopEngine;

public class UICreateRole : UIBase
{
    public UIInput input_roleNickName;
    public UIButton btn_random;
    public GameObject obj_roles;

    public int selectedRoleID = 0;

    RoleInCreateRole[] roles;

    private string[] firstNames;
    private string[] lastNameMales;
    private string[] lastNameFemales;

	private string LastRandomName;
 
    
    private void Update()
    {
    }

    public void InitRoleCreate()
    {
        // Portraits are initialized before the name lists are split. A portrait preset as selected
        // therefore calls RandomName while the lists are still null, and the null check there
        // skips it.
        roles = obj_roles.GetComponentsInChildren<RoleInCreateRole>(true);

        foreach (RoleInCreateRole item in roles)
        {
            item.InitRoleInCreateRole(roles,this);
        }

        firstNames = MonoSingleton<GameConfig>.Instance.firstName.Split('、');
        lastNameMales = MonoSingleton<GameConfig>.Instance.lastNameMale.Split('、');
        lastNameFemales = MonoSingleton<GameConfig>.Instance.lastNameFemale.Split('、');
    }

    public void RandomName()
    {
		if(firstNames!=null&&lastNameFemales!=null&&lastNameMales!=null)
		{
			 string firstName = string.Empty;
        string lastName = string.Empty;
        // The seed is the low 32 bits of the current tick count. Role 1 draws from the male list
        // and role 2 from the female list. Any other id leaves both parts empty, so the input
        // field is cleared.
        System.Random ran = new System.Random((int)DateTime.Now.Ticks);
        switch (selectedRoleID)
        {
            case 1:
                firstName = firstNames[ran.Next(firstNames.Length)];
                lastName = lastNameMales[ran.Next(lastNameMales.Length)];
                break;
            case 2:
                firstName = firstNames[ran.Next(firstNames.Length)];
				lastName = lastNameFemales[ran.Next(lastNameFemales.Length)];
                break;
        }
        input_roleNickName.text = firstName + lastName;
		// Remembered so isSystemName can tell whether the player kept the generated name.
		LastRandomName = input_roleNickName.text;
		}
    }

    private void onSubmitClick()
    {
		input_roleNickName.text = input_roleNickName.text.TrimEnd();
		input_roleNickName.text = input_roleNickName.text.TrimStart();
        // && short-circuits, so only the first failing check shows its message box.
        if (CheckRoleID() && CheckNameLength(input_roleNickName.text) &&CheckSensivie())
        {
                if (isSystemName())
                {
                    UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_RandNick);
                }
                else
                {
                    UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_CustomNick);
                }
            


            UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_EnterGameClick);
            MonoSingleton<MsgLoop>.Instance.RequestCreateRole(selectedRoleID, input_roleNickName.text.ToString());
        }
    }
	//检测是否有敏感词 
	private bool CheckSensivie()
	{
		bool isok=true;
		List<string> sensiveWords = new List<string>();
		foreach (SensitiveWordsTemplate item in GameTables.sensitiveWordsTable.Datas)
		{
			if (item.wordType == 1)
			{
				string[] all = item.content.Split(',');
				for (int i = 0; i < all.Length;i++)
				{
					sensiveWords.Add(all[i]);
				}
			}
			if (item.wordType == 0)
			{
				string[] all = item.content.Split(',');
				for (int i = 0; i < all.Length;i++)
				{
					sensiveWords.Add(all[i]);
				}
			}
		}
		// Words of both type 0 and type 1 are collected. The first word found in the nickname
		// shows a box and ends the check with false.
		for (int i = 0; i < sensiveWords.Count; i++)
		{
			if (input_roleNickName.text.IndexOf(sensiveWords[i]) != -1)
			{
				MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "昵称中包含敏感词，请重新注册",
				                                                                     "确定", null);
				return false;
			}
		}
		return isok;
		
	}

	private void SensitiveCallBack(bool isSuccess, string text)
	{
		//json中返回的内容 1：包含 0：不包含
		string ret=JsonForNet.GetJsonContent(text, "status");
		// int.Parse throws if the status text is not a number. Any value other than 0 or 1 does
		// nothing.
		int r = int.Parse(ret);
		switch (r)
		{
			case 0:
			//创建角色

                if (isSystemName())
                {
                    UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_RandNick);
                }
                else
                {
                    UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_CustomNick);
                }
				


            UmengGame.OnEvent(UmengGame.EUmengEventType.EUmengEventType_EnterGameClick);
            MonoSingleton<MsgLoop>.Instance.RequestCreateRole(selectedRoleID, input_roleNickName.text.ToString());
			break;
			case 1:
			//包含敏感词，保持原样
			MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "昵称中包含敏感词，请重新注册",
				                                                                     "确定", null);
			break;
		}
		
	}

    private bool CheckRoleID()
    {
        bool ret = false;
        if (selectedRoleID != 0)
        {
            ret = true;
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("请选择", "请单击主角图像选择一个角色",
                                                                                  "确定", null);


        }
        return ret;
    }

    private bool CheckNameLength(string name)
    {
        bool ret = false;
        if(CheckCharCount())
        {
            ret = true;
        }
        else
        {
            MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("提示", "主角名称不符合规范,汉字2~6,英文、数字4~12",
                                                                      "确定", null);
        }
        return ret;
    }
	//通用的字符计算方法
	private bool CheckCharCount()
	{
		int intLen = 0;   //长度计数  
		bool ret = false;
		string inputStr = input_roleNickName.text; //取得输入的字符串  
		for (int i = 0; i < inputStr.Length; i++)
		{
			// ASCII letters and any Char.IsDigit digit count 1, and every other character, spaces
			// included, counts 2. The total must be 4 to 12 inclusive: "ab12" gives 4 and three
			// Chinese characters give 6, both accepted, while seven Chinese characters give 14 and
			// are rejected.
			if (Char.IsDigit(inputStr[i]) ||                         //数字和英文字母算一个字符 
				(inputStr[i] >= 'A' && inputStr[i] <= 'Z') ||
				(inputStr[i] >= 'a' && inputStr[i] <= 'z'))
			{
				intLen += 1;
			}
			else
			{
				intLen += 2;        //其他（包括中文）算两个字符  
			}
		}
		if (intLen >= 4 && intLen <= 12)
		{
			ret = true;
		}
		else
		{
			ret = false;
		}
		return ret;
	}

	public bool isSystemName()
	{
		// Exact comparison against the trimmed text, so a generated name edited by even one
		// character counts as custom.
		if (input_roleNickName.text != LastRandomName)
		{
			return false;
		}
		return true;
	}
}
