/*
 * Fills the name and password inputs with the given values after deselecting both fields.
 */
using UnityEngine;
using DevelopEngine;
public class UIUserLoginInfo : UIBase 
{

public UIInput inputName;
public UIInput inputPassword;

public void initUserLoginInfo(string loginName, string loginPassWord)
{
    inputName.selected = false;
    inputPassword.selected = false;
    inputName.text = loginName;
    inputPassword.text = loginPassWord;
}

private void Login()
{

}

}
