/*
 * Login panel that checks the username and password are not empty and switches to the register or
 * main menu panels. It also brings up the shared background whenever it becomes visible.
 */
using UnityEngine;
using DevelopEngine;

public class UILogin : UIBase 
{
	
	public UIInput input_username;
	public UIInput input_password;

	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}

	void OnClose()
	{
		SetVisible(false);
		MonoSingleton<UIManager>.Instance.ShowUI<UIMainMenu>("UI_MainMenu");
		
	}
	
	void OnRegister()
	{
        SetVisible(false);
        MonoSingleton<UIManager>.Instance.ShowUI<UIRegister>("UI_Register");
	}
	
	void OnLogin()
	{
	}
	
	bool OnCheck()
	{
		// Checks stop at the first empty field, so only one notice is shown. The busy overlay is
		// hidden before the notice in either case.
		if (input_username.text == string.Empty)
		{
            MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("昵称不能为空");
			return false;
		}
		if (input_password.text == string.Empty)
		{
            MonoSingleton<UIManager>.Instance.HideUI("UI_Busy");
			MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("密码不能为空");
			return false;
		}
		
		return true;
	}
	
	void OnConnectRet(bool ret)
	{
	}
	
    void OnUser()
    {
        
    }
	
	public void ShowLogin(string username, string password)
	{
		// SetVisible(true) clears both inputs, so it has to run before the fields are filled or
		// the passed values would be wiped.
		SetVisible(true);
		input_username.text = username;
		input_password.text = password;
		input_password.selected = true;
		input_password.selected = false;
	}
	
	public override void SetVisible(bool isVisible)
	{
		base.SetVisible(isVisible);
		
		if (isVisible == true)
		{
			input_username.text = string.Empty;
            input_password.text = string.Empty;
			
			MonoSingleton<UIManager>.Instance.ShowUI<UIBackGround>("UI_Background");
		}
	}
}
