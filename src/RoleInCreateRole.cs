/*
 * One selectable character portrait on the create-role screen. All portraits share one array, so a
 * click on any of them clears every other selection and marks itself. Selecting a portrait also
 * tells the screen the chosen role id and rolls a random name.
 */
using UnityEngine;

public class RoleInCreateRole : MonoBehaviour
{
    public int roleID;
    public UISprite sp_role;
    public UISprite sp_selected;

    public Color From;
    public Color To;

    public float DurationTime;
    bool upColorTink = false;

    RoleInCreateRole[] roles;

    TweenPosition tp;

    public bool isTarget = false;

    private UICreateRole uiCreateRole;

    /// <summary>
    /// Must run before any click or SetRoleSelected call, since both use roles, tp and
    /// uiCreateRole, which are set here. A portrait with isTarget already true starts selected.
    /// </summary>
    public void InitRoleInCreateRole(RoleInCreateRole[] roles,UICreateRole uiCreateRole)
    {
        this.uiCreateRole = uiCreateRole;
        sp_role.color = From;
        this.roles = roles;
        tp = sp_role.GetComponent<TweenPosition>();

        SetRoleSelected(isTarget);
    }

    private void OnClick()
    {
        foreach (RoleInCreateRole item in roles)
        {
            item.isTarget = false;
        }
        this.isTarget = true;

        foreach (RoleInCreateRole item in roles)
        {
            if (item.isTarget)
            {
                item.SetRoleSelected(true);
            }
            else
            {
                item.SetRoleSelected(false);
            }
        }
    }

    public void SetRoleSelected(bool selected)
    {
        if (selected)
        {
            // Writes roleID into the screen before calling RandomName, because RandomName picks
            // its name list from that id.
            uiCreateRole.selectedRoleID = roleID;
            uiCreateRole.RandomName();
            tp.Play(true);
            sp_role.color = To;
            sp_selected.gameObject.SetActive(true);
        }
        else
        {
            tp.Play(false);
            sp_role.color = From;
            sp_selected.gameObject.SetActive(false);
        }
    }
    void ToTarget(bool thirdPlusPress)
    {

        tp.Play(thirdPlusPress);
    }
}
