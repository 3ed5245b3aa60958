/*
 * Keeps this object facing the main camera by turning it only around the vertical axis. When its
 * parent is tagged NPC, it also shows a marker material chosen from that NPC's task states. It
 * refreshes the marker whenever Task.ChangeHit fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{

    List<Task> tasks = new List<Task>();
    public MeshRenderer task;

    void Start()
    {
        if(transform.parent.tag == "NPC")
        {
            task = transform.Find("Task").GetComponent<MeshRenderer>();
            // The parent object's name must parse as an integer NPC id, otherwise int.Parse
            // throws.
            tasks = TaskManager.Instance.GetNPCTask(tasks, int.Parse(transform.parent.name));
            ChangeHit();
            // The handler is removed again in OnDestroy, so a destroyed marker is not called.
            Task.ChangeHit += ChangeHit;
        }
    }

    private void OnDestroy()
    {
        if(transform.parent.tag == "NPC")
        {
            Task.ChangeHit -= ChangeHit;
        }
    }

    public void ChangeHit()
    {
        // Finish wins over Accept, and Accept wins over NoStart. An NPC with one finished and one
        // new task therefore shows the finished marker.
        if(CheckState(TaskState.Finish))
        {
            task.material = NPCManager.Instance.wenhao2;
        }else if(CheckState(TaskState.Accept))
        {
            task.material = NPCManager.Instance.wenhao1;
        }else if(CheckState(TaskState.NoStart))
        {
            task.material = NPCManager.Instance.gantan;
        }else
        {
            // With no matching task, an empty materials array leaves the renderer with nothing to
            // draw.
            task.materials = new Material[0];
        }
       
    }

    bool CheckState(TaskState state)
    {
        foreach(Task item in tasks)
        {
            if(item.TaskState == state)
            {
                return true;
            }
        }
        return false;
    }


    void Update()
    {
        transform.LookAt(Camera.main.transform);
        Vector3 euler = transform.eulerAngles;
        euler.x = 0;
        // LookAt points local forward at the camera, and the 180 degree turn flips the visible
        // face toward the viewer. Clearing x and z keeps the marker upright.
        euler.y += 180;
        euler.z = 0;
        transform.eulerAngles = euler;
    }
}
