using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the living enemies for PlayerAttack's range checks, and the hurt effect prefab.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    private static EnemyManager _Instance;

    public static EnemyManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    // 场景中活着的敌人 由Enemy自己加入和移除
    public List<GameObject> enemyList = new List<GameObject>();

    // 受伤特效预设体
    public GameObject hurtEffect;

    private void Awake()
    {
        _Instance = this;
        hurtEffect = Resources.Load<GameObject>("Prefabs/HurtEffect");
    }
}
