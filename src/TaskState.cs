/// <summary>
/// 任务状态: 未接 已接 已完成
/// </summary>
public enum TaskState
{
    NoStart,
    Accept,
    Finish
}
