/*
 * Account panel that shows the stored credentials and labels the account by whether its user name
 * equals the auto-registered name. It offers email binding, registration and game login through
 * LoginMsgLoop. Registration and login are refused while the selected region is under maintenance.
 * Registration also needs a username of 4 to 20 letters or digits without "guest" and a password
 * of 4 to 20 bytes. The normal and binding views are toggled so only one shows at a time.
 */
using UnityEngine;
using DevelopEngine;
using System.Text.RegularExpressions;
using System.Text;

public class UIUserInfo : UIBase {

    public UIInput input_userName;
    public UIInput input_password;
    public UIInput input_email;
    public GameObject normalView;
    public GameObject bindingView;
    public UILabel lab_notice;
    public UILabel lab_accountType;

    public void InitUserInfo()
    {
        input_userName.text = Singleton<GameInfo>.Instance.user.userName.ToString();
        input_password.text = Singleton<GameInfo>.Instance.user.password.ToString();
        TestAccountType();

        normalView.SetActive(true);
        bindingView.SetActive(false);        
    }
    
    public void TestAccountType()
    {
        // A user name equal to autoRegUserName shows the notice label; any other name hides it.
        if (Singleton<GameInfo>.Instance.user.userName.Equals(Singleton<GameInfo>.Instance.user.autoRegUserName))
        {
            lab_notice.gameObject.SetActive(true);
            lab_accountType.text = "系统";
        }
        else
        {
            lab_notice.gameObject.SetActive(false);
            lab_accountType.text = "正式";
        }
    }
    void OnBack()
    {
        MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>("UI_MainMenu").initMainMenuInfo(Singleton<GameInfo>.Instance.user.userName, Singleton<GameInfo>.Instance.user.regionName);
        
        // The main menu is refreshed with the current user and region before this panel hides.
        SetVisible(false);
    }

    void OnBackBinding()
    {
        bindingView.SetActive(false);
        normalView.SetActive(true);
    }

    void OnEmail()
    {
        bindingView.SetActive(true);
        normalView.SetActive(false);
    }

    void OnBinding()
    {
        string pattern = @"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,4})+$";

        if (Regex.IsMatch(input_email.text, pattern))
        {
			MonoSingleton<LoginMsgLoop>.Instance.BindingEmail(input_userName.text, input_password.text,input_email.text);
        }
		else
		{
			MonoSingleton<UIManager>.Instance.GetUI<UIMessageBox>("UI_MessageBox").ShowMessageBox("错误","邮箱格式不正确，请输入正确邮箱","确定",null);
		}
    }	
	
    void OnRegist()
    {
        if (Singleton<GameInfo>.Instance.user.regionMsg.serverState == (int)ERegion_serverState.maintain)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("该服务器正在维护");
        }
        else
        {
            // The password is checked first and && short-circuits, so a bad password skips the
            // username checks and their notices.
            if (CheckPassword(input_password.text) && CheckName(input_userName.text))
            {
                MonoSingleton<LoginMsgLoop>.Instance.RegistUser(input_userName.text, input_password.text, MonoSingleton<GameConfig>.Instance.platform, MonoSingleton<GameConfig>.Instance.promotionPlatform);
            }
        }
    }

    bool CheckName(string name)
    {
        bool isRight = true;
        // Both checks always run, so a name can raise two notices. Contains is case-sensitive, so
        // "guest12" fails here while "Guest12" passes.
        if (!Regex.IsMatch(name, @"^[a-zA-Z0-9]{4,20}$"))
        {
            isRight = false;
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("注册账号长度为4~20，只允许包含字母及数字");
        }
        if (name.Contains("guest"))
        {
            isRight = false;
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("注册账号中不允许包含“guest”字样");
        }
        Debug.Log(isRight);
        return isRight;
    }
    bool CheckPassword(string password)
    {
        bool isRight = false;
        // The limit applies to the byte length under Encoding.Default, not to the character count;
        // for ASCII text the two agree.
        byte[] length = Encoding.Default.GetBytes(password);
        if (length.Length < 4 || length.Length > 20)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("密码长度要求为4~20");
        }
        else
        {
            isRight = true;
        }
        return isRight;
    }

    public void StartGame()
    {
        if (Singleton<GameInfo>.Instance.user.regionMsg.serverState == (int)ERegion_serverState.maintain)
        {
            MonoSingleton<UIManager>.Instance.GetUI<UINotice>("UI_Notice").ShowNotice("该服务器正在维护");
        }
        else
        {
			MonoSingleton<MainGame>.Instance.updateAllRankingWhenStart = true;
			MonoSingleton<LoginMsgLoop>.Instance.LoginGame(input_userName.text, input_password.text, ExternalFunction.getPhoneData("3"));
        }
    }

    void OnPasswrod(bool isSelected)
    {
        if (isSelected == true)
        {
            input_password.SetLabelPassword(true);
        }
        else
        {
            input_password.SetLabelPassword(false);
        }
    }

}
