using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Task list shown when the hero talks to an NPC.
/// </summary>
public class TaskUI : UIPanel<TaskUI>
{
    // 任务列表文字
    private UILabel content;

    protected override void Awake()
    {
        base.Awake();

        content = transform.Find("Content").GetComponent<UILabel>();
    }

    /// <summary>
    /// 显示该NPC的任务 并打开面板
    /// </summary>
    public void InitItemList(int npcId)
    {
        List<Task> tasks = TaskManager.Instance.GetNPCTask(new List<Task>(), npcId);

        // 每行一个任务
        string text = "";
        foreach (Task item in tasks)
        {
            if (text != "")
            {
                text += "\n";
            }
            text += item.Name;
        }
        content.text = text;

        SetTrue();
    }
}
