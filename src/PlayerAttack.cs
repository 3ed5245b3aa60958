/*
 * Resolves the damage side of the player's attacks. Each PlayAE and PlaySE method plays an effect
 * and a sound, reads a "power,interval" argument, and often pushes the player forward with
 * DOTween. It then picks targets from EnemyManager.enemyList with GetEnemyInAttackRange and sends
 * each one TakeDamage with {damage, power, interval}. Basic attacks scale a fixed base by
 * PlayerInfo.Attack. Skill hits also use the Skill1 to Skill3 objects, which must be assigned
 * before any PlaySE call. Awake gathers effects, and Start caches the sound manager and player
 * data the attack methods need.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using DG.Tweening;

public class PlayerAttack : MonoBehaviour
{

    #region 初始变量

    // 单例模式
    private static PlayerAttack _Instance;
    /// <summary>
    /// The instance is never set in Awake, so the first access searches the scene with
    /// FindObjectOfType.
    /// </summary>
    public static PlayerAttack Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<PlayerAttack>();
            }
            return _Instance;
        }
    }

    private PlayerInfo player;

    private Skill skill1;
    /// <summary>
    /// The PlaySE methods read Damage and Level from these skills, so they need a non-null value
    /// before a skill hit fires.
    /// </summary>
    public Skill Skill1
    {
        get
        {
            return skill1;
        }

        set
        {
            skill1 = value;
        }
    }

    private Skill skill2;
    public Skill Skill2
    {
        get
        {
            return skill2;
        }

        set
        {
            skill2 = value;
        }
    }

    private Skill skill3;
    public Skill Skill3
    {
        get
        {
            return skill3;
        }

        set
        {
            skill3 = value;
        }
    }

    /// <summary>
    /// Filled in Awake from child particle systems in hierarchy order. The basic attacks use
    /// indices 1 to 3.
    /// </summary>
    public ParticleSystem[] ae;

    #region 攻击范围
    // 近战范围
    public float distanceForward = 3.8f;
    /// <summary>
    /// VerticalUp box: depth a2z ahead of the player and half-width a2x.
    /// </summary>
    public float a2z = 3.8f;
    public float a2x = 2f;
    /// <summary>
    /// VerticalDown box: starts a3x ahead, runs a3z further, and has half-width a3z. The blood hand
    /// is also placed a3z ahead.
    /// </summary>
    public float a3z = 4f;
    public float a3x = 1f;
    /// <summary>
    /// Skill1 box: reaches s1z behind the player and s1z + 1 ahead, with half-width s1x.
    /// </summary>
    public float s1z = 2.5f;
    public float s1x = 2.5f;

    // 技能范围
    public float s2x = 2;
    public float s2z = 4;
    /// <summary>
    /// Skill2Down box: depth 2 * s2zd and half-width s2zd. ShowSkill2fire also places its fire s2zd
    /// ahead, at the box centre.
    /// </summary>
    public float s2zd = 3;
    /// <summary>
    /// Half-size of the square around the player for each of the four Skill3 stages.
    /// </summary>
    public float s31z = 3;
    public float s32z = 3;
    public float s33z = 3;
    public float s34z = 3;

    // 攻击加成
    public float attackFactor = 0.1f;
    public float defaultAttack1 = 2;
    public float defaultAttack2 = 4;
    public float defaultAttack3 = 6;

    // 技能加成
    public float skill1Factor = 0.1f;
    public float skill2Factor = 0.1f;
    public float skill3Factor = 0.1f;

    // 范围技能
    public float distanceAround = 3.8f;

    #endregion 

    // 所有特效预设体
    public GameObject bloodHand;
    public GameObject skill1Effect;
    public GameObject skill2Effect;
    public GameObject skill2downEffect;
    public GameObject skill2fire;
    public GameObject skill3_1;
    public GameObject skill3_2;
    public GameObject skill3_3;
    public GameObject skill3_4;
    public GameObject skill3fire;

    private SoundManager soundManager;

    #endregion

    private void Awake()
    {

        ae = GetComponentsInChildren<ParticleSystem>();
        // GameObject.Find returns only active objects, so BloodHand, skill2fire and skill3fire
        // must be active at Awake. They are deactivated below.
        bloodHand = GameObject.Find("BloodHand");

        // A prefab asset, not a scene object. PlaySE1 positions it and then spawns a clone.
        skill1Effect = Resources.Load<GameObject>("Prefabs/Skill1");

        skill2Effect = transform.Find("skill2").gameObject;
        skill2downEffect = transform.Find("skill2down").gameObject;
        skill2fire = GameObject.Find("skill2fire");

        skill3_1 = transform.Find("skill31").gameObject;
        skill3_2 = transform.Find("skill32").gameObject;
        skill3_3 = transform.Find("skill33").gameObject;
        skill3_4 = transform.Find("skill34").gameObject;
        skill3fire = GameObject.Find("skill3fire");

        bloodHand.SetActive(false);
        skill2fire.SetActive(false);
        skill3fire.SetActive(false);
    }

    void Start()
    {
        // The attack methods dereference both fields, so they must not run before Start.
        soundManager = SoundManager.Instance;
        player = PlayerInfo.Instance;
    }

    void ShowDevilHandMobile()
    {
        // Puts the hand a3z in front of the player, inside the far part of the VerticalDown box.
        bloodHand.transform.position = transform.position + transform.forward * a3z;
        bloodHand.SetActive(true);
    }

    void ShowSkill2fire()
    {
        // s2zd ahead is the middle of the Skill2Down box, which spans 0 to 2 * s2zd. The fire is
        // raised one unit.
        skill2fire.transform.position = transform.position + transform.forward * s2zd + transform.up * 1f;
        skill2fire.SetActive(true);
    }

    void ShowSkill3fire()
    {
        // The Skill3_4 square is centred on the player, so s34z ahead puts the fire on its front
        // edge.
        skill3fire.transform.position = transform.position + transform.forward * s34z + transform.up * 1f;
        skill3fire.SetActive(true);
    }

    /// <summary>
    /// args is "power,interval", for example "0.5,0.2", with a dot whatever the culture. A missing
    /// second value throws.
    /// </summary>
    void PlayAE1(string args)
    {
        ae[1].Play();
        soundManager.PlayAudio("attack1");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        // Moves the player by forward * power over 0.3 seconds. The blendable tween adds to other
        // moves running at the same time.
        transform.DOBlendableMoveBy(transform.forward * power, 0.3f);
        foreach (GameObject item in GetEnemyInAttackRange(AttackType.Forward))
        {
            // The message is sent by name, so each receiver needs a TakeDamage method that takes a
            // float array ordered damage, power, interval.
            item.SendMessage("TakeDamage", new float[] { defaultAttack1 + player.Attack * attackFactor, power, interval });
        }
    }

    public void PlayAE2(string args)
    {
        // Unlike attacks 1 and 3, this one does not move the player.
        ae[2].Play();
        soundManager.PlayAudio("attack2");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        foreach (GameObject item in GetEnemyInAttackRange(AttackType.VerticalUp))
        {
            item.SendMessage("TakeDamage", new float[] { defaultAttack2 + player.Attack * attackFactor, power, interval });
        }
    }

    public void PlayAE3(string args)
    {
        ae[3].Play();
        soundManager.PlayAudio("attack3");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.3f);
        foreach (GameObject item in GetEnemyInAttackRange(AttackType.VerticalDown))
        {
            item.SendMessage("TakeDamage", new float[] { defaultAttack3 + player.Attack * attackFactor, power, interval });
        }
    }

    public void PlaySE1(string args)
    {
        soundManager.PlayAudio("skill1");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);
        List<GameObject> enemys = GetEnemyInAttackRange(AttackType.Skill1);
        // Base skill damage grows by one per level above 1 and is then divided. For example,
        // Damage 30, Level 3 and Attack 50 give (30 + 2) / 3 + 5 ≈ 15.67. Skill2 divides by 2 and
        // Skill3 by 4.
        float damage = ((skill1.Damage + (skill1.Level - 1)) / 3f) + player.Attack * skill1Factor;

        foreach (GameObject item in enemys)
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
        // The prefab is placed 2 ahead of and 1.2 above the player and tilted 90 degrees on x. The
        // clone starts from this pose.
        skill1Effect.transform.position = transform.position + transform.up * 1.2f + transform.forward * 2;
        skill1Effect.transform.eulerAngles = transform.localEulerAngles + new Vector3(90, 0, 0);
        Instantiate(skill1Effect);
    }

    public void PlaySE2Up(string args)
    {
        // Skill2's effect is a child object switched on in place, unlike Skill1's spawned clone.
        skill2Effect.SetActive(true);
        soundManager.PlayAudio("ice_attack");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);
        List<GameObject> enemys = GetEnemyInAttackRange(AttackType.Skill2Up);
        float damage = ((skill2.Damage + (skill2.Level - 1)) / 2f) + player.Attack * skill2Factor;

        foreach (GameObject item in enemys)
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
    }

    public void PlaySE2Down(string args)
    {
        skill2fire.SetActive(true);
        soundManager.PlayAudio("attack3");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);

        // This uses the same formula as the up hit, so one cast of Skill2 can damage an enemy
        // twice.
        float damage = ((skill2.Damage + (skill2.Level - 1)) / 2f) + player.Attack * skill2Factor;

        foreach (GameObject item in GetEnemyInAttackRange(AttackType.Skill2Down))
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
        ShowSkill2fire();
    }

    public void PlaySE3_1(string args)
    {
        skill3_1.SetActive(true);
        soundManager.PlayAudio("skill3_1");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);
        // Each of the four Skill3 stages deals a quarter of the base, so all four together add up
        // to one full base share plus four Attack shares.
        float damage = ((skill3.Damage + (skill3.Level - 1)) / 4f) + player.Attack * skill3Factor;

        foreach (GameObject item in GetEnemyInAttackRange(AttackType.Skill3_1))
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
    }

    public void PlaySE3_2(string args)
    {
        skill3_2.SetActive(true);
        soundManager.PlayAudio("skill3_2");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);

        List<GameObject> enemys = GetEnemyInAttackRange(AttackType.Skill3_2);
        float damage = ((skill3.Damage + (skill3.Level - 1)) / 4f) + player.Attack * skill3Factor;

        foreach (GameObject item in enemys)
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
    }

    public void PlaySE3_3(string args)
    {
        skill3_3.SetActive(true);
        soundManager.PlayAudio("skill3_3");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);

        List<GameObject> enemys = GetEnemyInAttackRange(AttackType.Skill3_3);
        float damage = ((skill3.Damage + (skill3.Level - 1)) / 4f) + player.Attack * skill3Factor;

        foreach (GameObject item in enemys)
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
    }


    public void PlaySE3_4(string args)
    {
        skill3_4.SetActive(true);
        soundManager.PlayAudio("skill3_4");
        string[] strs = args.Split(',');
        float power = float.Parse(strs[0], CultureInfo.InvariantCulture);
        float interval = float.Parse(strs[1], CultureInfo.InvariantCulture);
        transform.DOBlendableMoveBy(transform.forward * power, 0.1f);

        List<GameObject> enemys = GetEnemyInAttackRange(AttackType.Skill3_4);
        float damage = ((skill3.Damage + (skill3.Level - 1)) / 4f) + player.Attack * skill3Factor;

        foreach (GameObject item in enemys)
        {
            item.SendMessage("TakeDamage", new float[] { damage, power, interval });
        }
        ShowSkill3fire();
    }

    /// <summary>
    /// Enemy positions are converted into the player's local space, where z is forward and x is
    /// right, so every area turns with the player. Local space also includes the player's scale. An
    /// AttackType not handled here returns an empty list.
    /// </summary>
    List<GameObject> GetEnemyInAttackRange(AttackType attackType)
    {
        List<GameObject> enemys = new List<GameObject>();
        if (attackType == AttackType.Forward)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);

                // Distance is measured in 3D, height included, and only enemies in front count.
                // For example, local (1, 0, 2) has length 2.24 and z above 0, so it is hit.
                if (pos.magnitude < distanceForward && pos.z > 0)
                {
                    enemys.Add(item);
                }
            }
        }
        else if (attackType == AttackType.VerticalUp)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                if (pos.z > 0 && pos.z < a2z && Mathf.Abs(pos.x) < a2x)
                {
                    enemys.Add(item);
                }
            }
        }
        else if (attackType == AttackType.VerticalDown)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                // With the defaults, this means z between 1 and 5 and |x| below 4.
                if (pos.z > a3x && pos.z < a3z + a3x && Mathf.Abs(pos.x) < a3z)
                {
                    enemys.Add(item);
                }
            }
        }else if(attackType == AttackType.Skill1)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                // With the defaults, z runs from -2.5 to 3.5, so Skill1 also hits enemies slightly
                // behind the player.
                if (pos.z > -s1z && pos.z < s1z + 1 && Mathf.Abs(pos.x) < s1x)
                {
                    enemys.Add(item);
                }
            }
        }else if(attackType == AttackType.Skill2Up)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                if (pos.z > 0 && pos.z < s2z && Mathf.Abs(pos.x) < s2x)
                {
                    enemys.Add(item);
                }
            }
        }else if(attackType == AttackType.Skill2Down)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                // With the default s2zd of 3, the box is z between 0 and 6 and |x| below 3.
                if (pos.z > 0 && pos.z < s2zd * 2 && Mathf.Abs(pos.x) < s2zd)
                {
                    enemys.Add(item);
                }
            }
        }else if(attackType == AttackType.Skill3_1)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                // The Skill3 squares are centred on the player, so they hit in every direction.
                // With the default of 3, that is |z| and |x| below 3.
                if (Mathf.Abs(pos.z) < s31z && Mathf.Abs(pos.x) < s31z)
                {
                    enemys.Add(item);
                }
            }
        }
        else if (attackType == AttackType.Skill3_2)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                if (Mathf.Abs(pos.z) < s32z && Mathf.Abs(pos.x) < s32z)
                {
                    enemys.Add(item);
                }
            }
        }
        else if (attackType == AttackType.Skill3_3)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                if (Mathf.Abs(pos.z) < s33z && Mathf.Abs(pos.x) < s33z)
                {
                    enemys.Add(item);
                }
            }
        }
        else if (attackType == AttackType.Skill3_4)
        {
            foreach (GameObject item in EnemyManager.Instance.enemyList)
            {
                Vector3 pos = transform.InverseTransformPoint(item.transform.position);
                if (Mathf.Abs(pos.z) < s34z && Mathf.Abs(pos.x) < s34z)
                {
                    enemys.Add(item);
                }
            }
        }
        return enemys;
    }
}
