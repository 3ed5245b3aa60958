using UnityEngine;

/// <summary>
/// Task panel, toggled with O, the main menu's task button, or an NPC with a finished task.
/// </summary>
public class PlayerTask : UIPanel<PlayerTask>
{
    /// <summary>
    /// 该NPC是否有已完成的任务
    /// </summary>
    public bool HasTaskFinish(int npcId)
    {
        foreach (Task item in TaskList.Instance.taskList)
        {
            if (item.NpcId == npcId && item.TaskState == TaskState.Finish)
            {
                return true;
            }
        }
        return false;
    }
}
