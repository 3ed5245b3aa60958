/*
 * Wires the main menu: Awake looks up four buttons by child name. Only the task button gets a
 * click handler, which plays PlayerTask's animation.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour
{
    private UIButton btn_backpack;
    private UIButton btn_skill;
    private UIButton btn_task;
    private UIButton btn_system;

    private void Awake()
    {
        btn_backpack = transform.Find("Backpack_Btn").GetComponent<UIButton>();
        btn_skill = transform.Find("Skill_Btn").GetComponent<UIButton>();
        btn_task = transform.Find("Task_Btn").GetComponent<UIButton>();
        btn_system = transform.Find("System_Btn").GetComponent<UIButton>();
        // The handler is bound by the method name as a string, so renaming OnTaskClick breaks the
        // click without a compile error.
        btn_task.onClick.Add(new EventDelegate(this, "OnTaskClick"));
    }

    void OnTaskClick()
    {
        PlayerTask.Instance.PlayAnim();
    }
}
