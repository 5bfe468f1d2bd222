/*
 * Task window with two tabs that list tasks of TaskMainType 1 (day) or 0 (new) in a pool of
 * TaskItem rows. InitUITask records the panel's starting position and clipping once, then builds
 * the day tab; tab clicks rebuild only when the tab actually changes. While visible, the window
 * sets UpdateCurrViewCallBack as TaskManager's updateView, which refreshes the rows of the current
 * tab without calling AdjustPanel.
 */
using UnityEngine;
using DevelopEngine;
using System.Collections.Generic;

public class UITask : UIBase
{

    public UIPanel panel_content;
    public UICheckbox cb_dayTask;
    public UICheckbox cb_newTask;
    Vector3 initPanelPos = Vector3.zero; //记录面板初始位置和裁切区域
    Vector4 initPanelClippingRange = Vector4.zero;
    ETaskTabType currTaskTabType;
    TaskItem[] taskItems;
    public enum ETaskTabType
    {
        dayTask,
        newTask
    }

    public void InitUITask()
    {
        currTaskTabType = ETaskTabType.dayTask;
        // The zero checks make the capture happen only on the first init, so later inits keep the
        // first values rather than the panel's current ones.
        if (initPanelPos == Vector3.zero)
        {
            initPanelPos = panel_content.transform.localPosition;
        }
        if (initPanelClippingRange == Vector4.zero)
        {
            initPanelClippingRange = panel_content.clipRange;
        }

        taskItems = panel_content.GetComponentsInChildren<TaskItem>(true);

        // currTaskTabType is already dayTask when SetTab checks the box, so a selection callback
        // for that tab finds nothing changed and does not rebuild.
        UpdateTaskContent(currTaskTabType, false);
        SetTab(currTaskTabType);
    }

    private void UpdateTaskContent(ETaskTabType type,bool isOnlyUpdateContent)
    {
        List<TaskLocal> itemList = new List<TaskLocal>();
        switch (type)
        {
            case ETaskTabType.dayTask:
                for (int i = 0; i < MonoSingleton<TaskManager>.Instance.TaskList.Count; i++)
                {
                    if (MonoSingleton<TaskManager>.Instance.TaskList[i].TaskTemplate.TaskMainType == 1)
                    {
                        itemList.Add(MonoSingleton<TaskManager>.Instance.TaskList[i]);
                    }
                }
                break;
            case ETaskTabType.newTask:
                for (int i = 0; i < MonoSingleton<TaskManager>.Instance.TaskList.Count; i++)
                {
                    if (MonoSingleton<TaskManager>.Instance.TaskList[i].TaskTemplate.TaskMainType == 0)
                    {
                        itemList.Add(MonoSingleton<TaskManager>.Instance.TaskList[i]);
                    }
                }
                break;
        }

        // Rows are filled in list order; tasks beyond the number of rows are not shown, and unused
        // rows are hidden.
        for (int i = 0; i < taskItems.Length; i++)
        {
            if (i < itemList.Count)
            {
                taskItems[i].InitTaskItem(itemList[i]);
                taskItems[i].gameObject.SetActive(true);
            }
            else
            {
                taskItems[i].gameObject.SetActive(false);
            }
        }
        // Refreshes through UpdateCurrViewCallBack pass true and skip AdjustPanel, so the panel's
        // position and clipping are left alone while the rows change.
        if (!isOnlyUpdateContent)
        {
            ToolsBasic.AdjustPanel(panel_content, initPanelPos, initPanelClippingRange);
        }
    }

    void SetTab(ETaskTabType type)
    {
        switch (type)
        {
            case ETaskTabType.newTask:
                cb_newTask.isChecked = true;
                cb_dayTask.isChecked = false;
                break;
            case ETaskTabType.dayTask:
                cb_newTask.isChecked = false;
                cb_dayTask.isChecked = true;
                break;
        }
    }
    public void OnDayClick(bool isSelected)
    {
        if (isSelected)
        {
            // Deselect events and clicks on the tab already shown are ignored, so only a real tab
            // change rebuilds the rows.
            if (currTaskTabType != ETaskTabType.dayTask)
            {
                currTaskTabType = ETaskTabType.dayTask;
                UpdateTaskContent(currTaskTabType,false);
            }
        }
    }

    public void OnNewClick(bool isSelected)
    {
        if (isSelected)
        {
            if (currTaskTabType != ETaskTabType.newTask)
            {
                currTaskTabType = ETaskTabType.newTask;
                UpdateTaskContent(currTaskTabType,false);
            }
        }
    }

    void OnCloseClick()
    {
        MonoSingleton<UIManager>.Instance.HideUI("UI_Task");
    }

    public override void SetVisible(bool isVisible)
    {
        base.SetVisible(isVisible);
        if (isVisible == true)
        {
            MonoSingleton<TaskManager>.Instance.updateView = UpdateCurrViewCallBack;
        }
        else
        {
            // Clearing the callback on hide means TaskManager has no view of this window to
            // refresh while it is hidden.
            MonoSingleton<TaskManager>.Instance.updateView = null;
        }
    }

    void UpdateCurrViewCallBack()
    {
        UpdateTaskContent(currTaskTabType, true);
    }
}
