/*
 * Each mail row fills its labels from an EmailMSG and shows a claim button when the mail can be
 * read, or a delete button when it can't. It then resizes its background sprite and box collider
 * to fit the wrapped content text. The row keeps the message so the claim and delete handlers can
 * send its uid through MsgLoop.
 */
using UnityEngine;
using System;
using DevelopEngine;
public class ItemMail : MonoBehaviour {
	public UILabel lab_content;
    public UISprite sp_bg;
	public UILabel lab_time;
	public UIButton btn_getEmail;
    public UIButton btn_deleteEmail;
	BoxCollider bx;
	EmailMSG se;
	public void InitItemMail(EmailMSG se)
	{
		this.se=se;
		lab_content.text="           "+se.content;
		lab_time.text=se.createTime;
        btn_getEmail.gameObject.SetActive(se.canRead);
		btn_deleteEmail.gameObject.SetActive(!se.canRead);
		AdjustItem ();
	}
	
	void AdjustItem()
	{
		bx = this.gameObject.GetComponent<BoxCollider> ();
        float contentHeight = ToolsBasic.GetLabelHeight(lab_content);
        // The label's vertical offset from the row origin is used as padding above and below the
        // text; e.g. content height 60 at y -20 gives a background and collider height of 60 +
        // 2*20 = 100.
        float spaceY = Math.Abs(lab_content.transform.localPosition.y);
        sp_bg.transform.localScale = new Vector3(sp_bg.transform.localScale.x, contentHeight + 2 * spaceY, sp_bg.transform.localScale.z);
        // A center of minus half the height (e.g. -50 for 100) makes the collider span from the
        // row origin down to its bottom edge.
        bx.center = new Vector3(0, -(contentHeight + 2 * spaceY) / 2, -2);
        bx.size = new Vector3(sp_bg.transform.localScale.x, contentHeight + 2 * spaceY, 1);
	}
	
    void GetAward()
	{
        MonoSingleton<MsgLoop>.Instance.GetEmailContent(se.uid);
    }

    void DeleteMail()
    {
        MonoSingleton<MsgLoop>.Instance.DeleteEmail(se.uid);
    }
}
