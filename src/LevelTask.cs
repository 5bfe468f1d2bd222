/*
 * Wraps one level task by looking up its template in the level task table by id.
 */
using UnityEngine;
using DevelopEngine;
public class LevelTask
{
	private LevelTaskTemplate m_leveltaskTemplate;
	public LevelTask (int taskId)
	{
		m_leveltaskTemplate = GameTables.levelTaskTable.Get(taskId);
	}
}
