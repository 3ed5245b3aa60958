/*
 * Holds one task's id, NPC id, name and state in serialized fields behind plain properties;
 * setting TaskState also raises the static ChangeHit event.
 */
using System;
using UnityEngine;

/// <summary>
/// Plain serializable task data. Setting TaskState raises the static ChangeHit event, which the
/// NPC markers (LookAtCamera) listen to.
/// </summary>
[Serializable]
public class Task
{
    // 任务状态改变的委托
    public delegate void TaskChange();

    /// <summary>
    /// Static, so one handler hears a change to any Task; JsonUtility leaves events and statics out
    /// of the JSON.
    /// </summary>
    public static event TaskChange ChangeHit;

    [SerializeField]
    private int id;
    [SerializeField]
    // 所属NPC
    private int npcId;
    [SerializeField]
    private string name;
    [SerializeField]
    private TaskState taskState;

    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int NpcId
    {
        get
        {
            return npcId;
        }

        set
        {
            npcId = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }

    public TaskState TaskState
    {
        get
        {
            return taskState;
        }

        set
        {
            // Raised on every set, an unchanged value too, and already during object initializers
            // like InitTask's.
            taskState = value;
            // 通知NPC头顶的标记更新
            if (ChangeHit != null)
            {
                ChangeHit();
            }
        }
    }
}
