using System;
using System.Collections.Generic;

/// <summary>
/// All tasks, saved by GameManager to Task.Json.
/// </summary>
[Serializable]
public class TaskList
{
    private static TaskList _Instance;

    public static TaskList Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new TaskList();
            }

            return _Instance;
        }
    }

    // 所有任务
    public List<Task> taskList = new List<Task>();
}
