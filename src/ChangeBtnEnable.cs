/*
 * Switches a button between its enabled and disabled look. The BoxCollider on this object follows
 * the flag. Every sprite and label in the two normal arrays is shown when the flag is true. Every
 * one in the two disable arrays is shown when it is false, so the two sets are always in opposite
 * states.
 */
using UnityEngine;

public class ChangebtnEnable : MonoBehaviour 
{
public UISprite[] sp_backGroundsNormal;
public UILabel[] lab_btnLabelsNormal;

public UISprite[] sp_backGroundDisable;
public UILabel[] lab_btnLabelsDisable;

    public void SetEnable(bool enable)
{
    this.gameObject.GetComponent<BoxCollider>().enabled = enable;
    for (int i = 0; i < sp_backGroundsNormal.Length; i++)
    {
        sp_backGroundsNormal[i].gameObject.SetActive(enable);
    }
    for (int i = 0; i < lab_btnLabelsNormal.Length; i++)
    {
        lab_btnLabelsNormal[i].gameObject.SetActive(enable);
    }

    for (int i = 0; i < sp_backGroundDisable.Length; i++)
    {
        sp_backGroundDisable[i].gameObject.SetActive(!enable);
    }
    for (int i = 0; i < lab_btnLabelsDisable.Length; i++)
    {
        lab_btnLabelsDisable[i].gameObject.SetActive(!enable);
    }
}
}
