using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务管理类. Loads the tasks in Awake, before the NPC markers read them in Start.
/// </summary>
public class TaskManager : MonoBehaviour
{
    private static TaskManager _Instance;

    public static TaskManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    private void Awake()
    {
        _Instance = this;
        // 读取任务数据 没有存档时调用InitTask
        GameManager.Instance.ReadTask();
    }

    /// <summary>
    /// 默认任务 写死
    /// </summary>
    public void InitTask()
    {
        List<Task> tasks = new List<Task>();
        tasks.Add(new Task { Id = 1, NpcId = 1001, Name = "消灭野狼", TaskState = TaskState.NoStart });
        tasks.Add(new Task { Id = 2, NpcId = 1001, Name = "收集草药", TaskState = TaskState.NoStart });
        tasks.Add(new Task { Id = 3, NpcId = 1002, Name = "送信给村长", TaskState = TaskState.NoStart });
        TaskList.Instance.taskList = tasks;
    }

    /// <summary>
    /// 把该NPC的任务加入tasks 并返回
    /// </summary>
    public List<Task> GetNPCTask(List<Task> tasks, int npcId)
    {
        foreach (Task item in TaskList.Instance.taskList)
        {
            if (item.NpcId == npcId)
            {
                tasks.Add(item);
            }
        }
        return tasks;
    }
}
