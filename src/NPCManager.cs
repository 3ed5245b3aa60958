using UnityEngine;

/// <summary>
/// Holds the NPC marker materials, assigned in the scene.
/// </summary>
public class NPCManager : MonoBehaviour
{
    private static NPCManager _Instance;

    public static NPCManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    // 感叹号: 任务可接
    public Material gantan;

    // 问号: 任务已接
    public Material wenhao1;

    // 问号: 任务已完成
    public Material wenhao2;

    private void Awake()
    {
        _Instance = this;
    }
}
