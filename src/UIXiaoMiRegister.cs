/*
 * Reduced registration form. On show it clears the nickname and email, checks the male box,
 * selects the North area and shows the background. OnCheck validates only the nickname length, 2
 * to 16 characters, and clears the field and shows a notice when it fails. OnClose shows the main
 * menu before hiding this panel.
 */
using UnityEngine;
using DevelopEngine;
public class UIXiaoMiRegister : UIBase
{

public UIInput input_nickname;
public UIInput input_email;
public UIPopupList popupList;
public UICheckbox cb_man;
public UICheckbox cb_woman;

private string password = string.Empty;
private int m_sex;

private void OnSelectMan(bool ischeck)
{
    if (ischeck == true)
    {
        m_sex = (int)(ESex.male);
    }
}

private void OnSelectWoman(bool ischeck)
{
    if (ischeck == true)
    {
        m_sex = (int)(ESex.female);
    }
}

private bool OnCheck()
{
    UINotice uiNotice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>(UINames.uiNotice);

    if (input_nickname.text.Length < 2 || input_nickname.text.Length > 16)
    {
        input_nickname.text = string.Empty;
        uiNotice.ShowNotice("昵称格式不正确");
        return false;
    }
    return true;
}

#region Action

private void OnClose()
{
    UIMainMenu mainMenu = MonoSingleton<UIManager>.Instance.GetUI<UIMainMenu>(UINames.uiMainMenu);
    mainMenu.SetVisible(true);
    SetVisible(false);
}

#endregion


void Start()
{
}

void Update()
{
}

public override void SetVisible(bool isVisible)
{
    base.SetVisible(isVisible);
    if (isVisible == true)
    {
        input_nickname.text = string.Empty;
        input_email.text = string.Empty;

        cb_man.isChecked = true;
        // EArea.North is cast to an index into popupList.items, so the list needs more entries
        // than that index.
        popupList.selection = popupList.items[(int)EArea.North];

        MonoSingleton<UIManager>.Instance.ShowUI<UIBackGround>(UINames.uiBackground);

    }
}
}
