/*
 * Stores one skill as a plain serializable record. SerializeField includes the private fields in
 * Unity serialization. The public properties read and write those fields directly, with no checks
 * and no change events.
 */
using System;
using UnityEngine;

[Serializable]
public class Skill
{

    [SerializeField]
    private int id;
    [SerializeField]
    private string name;
    /// <summary>
    /// An attribute binds to the next declaration, so this one applies to icon, despite the blank
    /// line and comment between them.
    /// </summary>
    [SerializeField]

    // 图标
    private string icon;
    [SerializeField]
    // 等级
    private int level;
    [SerializeField]

    // 冷却时间
    private float coldTime;


    // 实际伤害
    [SerializeField]
    private float damage;

    [SerializeField]
    // 等级限制
    private int levelLimit;
    [SerializeField]
    // Mp消耗
    private int mpUse;

    [SerializeField]
    // 技能描述
    private string des;


    //创建对象的时候需要修改数值
    [SerializeField]
    private bool isLearn;

    /// <summary>
    /// Each property here is a direct pass-through; unlike PlayerInfo, setting a value raises
    /// nothing and clamps nothing.
    /// </summary>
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

    public string Icon
    {
        get
        {
            return icon;
        }

        set
        {
            icon = value;
        }
    }

    public int Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
        }
    }

    /// <summary>
    /// Cooldown and damage are kept as float, while level, level limit and MP cost are int.
    /// </summary>
    public float ColdTime
    {
        get
        {
            return coldTime;
        }

        set
        {
            coldTime = value;
        }
    }

    public float Damage
    {
        get
        {
            return damage;
        }

        set
        {
            damage = value;
        }
    }

    public int LevelLimit
    {
        get
        {
            return levelLimit;
        }

        set
        {
            levelLimit = value;
        }
    }

    /// <summary>
    /// Only stored here; nothing in this class compares it with the player's Mp or deducts it.
    /// </summary>
    public int MpUse
    {
        get
        {
            return mpUse;
        }

        set
        {
            mpUse = value;
        }
    }

    public string Des
    {
        get
        {
            return des;
        }

        set
        {
            des = value;
        }
    }

    /// <summary>
    /// Serialized with the rest, so the learned flag survives wherever the record is saved and
    /// loaded as a whole.
    /// </summary>
    public bool IsLearn
    {
        get
        {
            return isLearn;
        }

        set
        {
            isLearn = value;
        }
    }
}
