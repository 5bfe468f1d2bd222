/*
 * Renders one task row: its name and description, either the claim button or a progress readout
 * depending on the task's award status, and a reward display chosen by the template's award type.
 * InitTaskItem does all of this and also renames the GameObject through SetItemName so the name
 * encodes status and task ID. It finishes by resizing the row's collider and background around the
 * description. OnGetAwardClick sends a claim request for the task's template ID.
 */
using UnityEngine;

public class TaskItem : MonoBehaviour {

    public UILabel lab_name;
    public UILabel lab_description;
    public UISprite sp_award;
    public UILabel lab_awardCount;
    public UILabel lab_awardDescription;
    public GameObject obj_countAward;
    public GameObject obj_descriptionAward;
    public UISprite sp_bg;
    public UILabel lab_taskProcess;
    public UILabel lab_taskMax;
    public GameObject obj_awardBtn;
    public GameObject obj_process;

    BoxCollider bx;
    TaskLocal task;

    string goldSpName = "shangfang_jinbi";
    string diamondSpName = "shangfang_zuanshi";
    string expSpName = "zhandoujieguo_jingyan";
    string honorSpName = "dating_rongyu";
    public void InitTaskItem(TaskLocal task)
    {
        this.task = task;
        // Fetched on every init, since AdjustItem at the end needs the row's own collider.
        bx = gameObject.GetComponent<BoxCollider>();
        lab_name.text = task.TaskTemplate.Name;
        lab_description.text = task.TaskTemplate.Description;
        SetItemName();
        // Awarded tasks show the claim button disabled and claimable tasks show it enabled.
        // Unfinished tasks hide it and show the current value against TaskConditionParam instead.
        switch ((TaskLocal.EAwardType)task.AwardType)
        {
            case TaskLocal.EAwardType.awarded:
				obj_awardBtn.SetActive(true);                
				obj_awardBtn.GetComponent<ChangebtnEnable>().SetEnable(false);
				obj_process.SetActive(false);
                break;
            case TaskLocal.EAwardType.canAward:
                obj_awardBtn.SetActive(true);    
				obj_awardBtn.GetComponent<ChangebtnEnable>().SetEnable(true);            
                obj_process.SetActive(false);
                break;
            case TaskLocal.EAwardType.cantAward:
                obj_awardBtn.SetActive(false);
                obj_process.SetActive(true);
                lab_taskProcess.text = task.TaskNowValue.ToString();
                lab_taskMax.text = task.TaskTemplate.TaskConditionParam.ToString();
                break;
        }
        // Count-style rewards show an icon plus AwardValue; item and pet rewards show a text
        // description instead. ShareScore hides both reward displays.
        switch ((EAwardType)task.TaskTemplate.AwardType)
        {
            case EAwardType.EAwardType_Exp:
                obj_countAward.SetActive(true);
                obj_descriptionAward.SetActive(false);
                sp_award.spriteName = expSpName;
                lab_awardCount.text = task.TaskTemplate.AwardValue.ToString();
                break;
            case EAwardType.EAwardType_Gold:
                obj_countAward.SetActive(true);
                obj_descriptionAward.SetActive(false);
                sp_award.spriteName = goldSpName;
                lab_awardCount.text = task.TaskTemplate.AwardValue.ToString();
                break;
            case EAwardType.EAwardType_Honor:
                obj_countAward.SetActive(true);
                obj_descriptionAward.SetActive(false);
                sp_award.spriteName = honorSpName;
                lab_awardCount.text = task.TaskTemplate.AwardValue.ToString();
                break;
            case EAwardType.EAwardType_Item:
                obj_countAward.SetActive(false);
                obj_descriptionAward.SetActive(true);
                lab_awardDescription.text = "获得：" + task.TaskTemplate.AwardDescription;
                break;
            case EAwardType.EAwardType_Pet:
                obj_countAward.SetActive(false);
                obj_descriptionAward.SetActive(true);                
                lab_awardDescription.text = "获得：" + task.TaskTemplate.AwardDescription;
                break;
            case EAwardType.EAwardType_ShareScore:
                obj_countAward.SetActive(false);
                obj_descriptionAward.SetActive(false);
                break;
            case EAwardType.EAwardType_Stone:
                obj_countAward.SetActive(true);
                obj_descriptionAward.SetActive(false);
                sp_award.spriteName = diamondSpName;
                lab_awardCount.text = task.TaskTemplate.AwardValue.ToString();
                break;
        }
		// The last argument is twice the description label's vertical offset, so a label at y =
		// -30 passes 60.
		ToolsBasic.AdjustItem(bx, lab_description,sp_bg, 2 * Mathf.Abs(lab_description.transform.localPosition.y));
    } 

    void OnGetAwardClick()
    {
        // Uses the template's ID, so the request does not depend on where the row sits in the
        // list.
        DevelopEngine.MonoSingleton<MsgLoop>.Instance.GetTaskAward(task.TaskTemplate.ID);
    }

    public void SetItemName()
    {
        // The status digit comes first and the zero-padded 10 + ID follows it. A claimable task
        // with ID 3 becomes "113", the same task unfinished becomes "213", and once awarded it
        // becomes "913". Compared as strings, claimable names come before unfinished ones and
        // awarded names come last.
        switch ((TaskLocal.EAwardType)task.AwardType)
        {
            case TaskLocal.EAwardType.awarded:
                name = "9";
                break;
            case TaskLocal.EAwardType.canAward:
                name = "1";
                break;
            case TaskLocal.EAwardType.cantAward:
                name = "2";
                break;
        }
        name = name + (10 + task.TaskTemplate.ID).ToString("D2");
    }
    public string AdjustValueString(int value)
    {
        // Values of 1000 or more are divided by 1000 as a float, so 2500 becomes "2.5k".
        float count = value;
        string str = string.Empty;
        if (count >= 1000)
        {
            count = count / 1000;
        }
        str = count + "k";
        return str;
    }
}
