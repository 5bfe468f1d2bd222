/*
 * Holds the player's task list and each task's award state. InitTask builds a TaskLocal for each
 * server task, taking its template from the task table. Progress updates, completions and daily
 * resets then change entries in place and call updateView. All of these except progress updates
 * also recount the tasks ready to award and send that count to the net main UI.
 */
using UnityEngine;
using System.Collections.Generic;
using DevelopEngine;

public class TaskLocal
{
	/// <summary>
	/// canAward means complete but not claimed, awarded means claimed, and cantAward means not
	/// complete.
	/// </summary>
	public enum EAwardType{
		canAward,
		awarded,
		cantAward
	}
	private int taskNowValue = 0;
	
	private TaskTemplate taskTemplate;
	private EAwardType awardType;
	public EAwardType AwardType
	{
		get{return awardType;}
		set{awardType = value;}
	}
	public TaskTemplate TaskTemplate
	{
		get{return taskTemplate;}
		set{taskTemplate = value;}
	}
	public int TaskNowValue{get{return taskNowValue;} set{taskNowValue = value;}}
	
	/// <summary>
	/// Only the value 1 counts as true for either flag. Example: complete 1 and award 0 give
	/// canAward; complete 0 gives cantAward whatever the award flag is.
	/// </summary>
	public void Init(int temId, int TaskValue, int s_isComplete, int s_isGetAward)
	{
		bool isComplete;
		if ( s_isComplete == 1) {
			isComplete = true;	

		}
		else
		{
			isComplete = false;
		}
		
		bool isGetAward;
		if ( s_isGetAward == 1) {
			isGetAward = true;	
			
		}
		else
		{
			isGetAward = false;
		}
		taskNowValue = TaskValue;
		this.taskTemplate = GameTables.taskTable.Get(temId);
		if (isComplete) {
			if (isGetAward){
				this.awardType = EAwardType.awarded;
			}
			else  {
				this.awardType = EAwardType.canAward;
			}
		}
		else
		{
			this.awardType = EAwardType.cantAward;
		}
	}
	
	
}

public class TaskManager : MonoSingleton<TaskManager>  
{
	public delegate void UpdateTaskView();

	List<TaskLocal> taskList = new List<TaskLocal>();

	public UpdateTaskView updateView;
	/// <summary>
	/// Gets or sets the task list.
	/// </summary>
	/// <value>The task list.</value>
	public List<TaskLocal> TaskList {
        get
		{
            return taskList;
        }
		set
		{
            taskList = value;
        }
    }

	/// <summary>
	/// Resets progress and award state only for tasks whose template is a daily type; other tasks
	/// keep their state.
	/// </summary>
	public void ResetDailyTask()
	{
		for(int i = 0; i < TaskList.Count; i++)
		{
			if(TaskList[i].TaskTemplate.TaskMainType == (int)TaskTable.ETaskMainType.ETaskMainType_DayTask)
			{
				TaskList[i].TaskNowValue = 0;
				TaskList[i].AwardType = TaskLocal.EAwardType.cantAward;
			}
		}
		if(updateView!=null)
		{
			updateView();
		}
		UpdateTaskCountInNetMain();
	}
	
	/// <summary>
	/// Sets progress on every entry with the matching template id. The ready-to-award count is not
	/// refreshed here because award state does not change.
	/// </summary>
	public void UndateTask(MsgDefine.Msg_s2c_UpdateDayTaskProccess msg)
	{
		for(int i = 0; i < TaskList.Count; i++)
		{
			if(TaskList[i].TaskTemplate.ID == msg.TaskTempID)
			{
				TaskList[i].TaskNowValue = msg.TaskProccess;
			}
		}
		if(updateView!=null){
			updateView();
		}
	}
	
	public void CompleteTask(MsgDefine.Msg_s2c_CompleteTask msg)
	{
		for(int i = 0; i < TaskList.Count; i++)
		{
			if(TaskList[i].TaskTemplate.ID == msg.TaskTempID)
			{
				TaskList[i].AwardType = TaskLocal.EAwardType.canAward;
			}
		}

		if(updateView!=null){
			updateView();
		}

		UpdateTaskCountInNetMain();
	}
	
	public void InitTask(List<MsgDefine.Struct_Task> Tasks)
	{
		TaskList.Clear ();
		for(int i = 0; i < Tasks.Count; i++)
		{
			TaskLocal task = new TaskLocal();
			task.Init(Tasks[i].TempId,Tasks[i].Process,Tasks[i].IsComplete,Tasks[i].IsGetAward);
			TaskList.Add(task);
		}
		UpdateTaskCountInNetMain();
	}

	/// <summary>
	/// Returns the first entry with the given template id, or null if none matches.
	/// </summary>
	public TaskLocal GetLocalTask(int taskTemId)
	{
		TaskLocal task = null;
		for (int i =0; i<TaskList.Count; i++) {
			if(TaskList[i].TaskTemplate.ID == taskTemId)
			{
				task = TaskList[i];
				break;
			}			
		}
		return task;
	}

	/// <summary>
	/// Counts canAward entries; for example, two complete unclaimed tasks and one claimed task give
	/// 2.
	/// </summary>
	public void UpdateTaskCountInNetMain()
	{
		int taskCount = 0;
		for (int i =0; i<TaskList.Count; i++) {
			if(TaskList[i].AwardType == TaskLocal.EAwardType.canAward)
			{
				taskCount++;
			}			
		}

		UIManager.Instance.GetUI<UINetMain>("UI_NetMain").UpdateTaskCount(taskCount);
	}
}
