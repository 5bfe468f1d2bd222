/*
 * Registration form. On show it clears the inputs, checks the male box, selects the North area and
 * shows the background. OnCheck validates the nickname, the password and the repeated password,
 * and reports only the first failure through UINotice.
 */
using UnityEngine;
using DevelopEngine;
public class UIRegister : UIBase
{

public UIInput input_nickname;
public UIInput input_password;
public UIInput input_rePassword;
public UIInput input_email;
public UIPopupList popupList;
public UICheckbox cb_man;
public UICheckbox cb_woman;

private int m_sex;

/// <summary>
/// This acts only when the box becomes checked; unchecking leaves m_sex as it was.
/// </summary>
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

/// <summary>
/// Checks run in order and stop at the first failure, and only the failing field is cleared. For
/// example, nickname "ab" (2 characters) passes, but a 5-character password fails and clears only
/// the password box.
/// </summary>
private bool OnCheck()
{
    UINotice uiNotice = MonoSingleton<UIManager>.Instance.GetUI<UINotice>(UINames.uiNotice);

    if (input_nickname.text.Length < 2 || input_nickname.text.Length > 16)
    {
        input_nickname.text = string.Empty;
        uiNotice.ShowNotice("昵称格式不正确");
        return false;
    }
    if (input_password.text.Length < 6 || input_password.text.Length > 16)
    {
        input_password.text = string.Empty;
        uiNotice.ShowNotice("密码格式不正确");
        return false;
    }
    // The comparison is exact and case-sensitive, and only the confirmation field is cleared on a
    // mismatch.
    if (input_password.text.Equals(input_rePassword.text) == false)
    {
        input_rePassword.text = string.Empty;
        uiNotice.ShowNotice("两次输入的密码不一致");
        return false;
    }

    return true;
}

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
        input_password.text = string.Empty;
        input_rePassword.text = string.Empty;
        input_email.text = string.Empty;

        cb_man.isChecked = true;
        // EArea.North is cast to an index into popupList.items, so the list needs more entries
        // than that index.
        popupList.selection = popupList.items[(int)EArea.North];

        MonoSingleton<UIManager>.Instance.ShowUI<UIBackGround>(UINames.uiBackground);
    }
}
}
