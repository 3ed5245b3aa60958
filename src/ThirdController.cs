/*
 * Moves the player by setting its Rigidbody velocity from input taken relative to a camera pivot,
 * sets the walk animation flag, and applies incoming damage. Init must run before MovePlayer or
 * SetDamage. It sets the singleton, caches components, creates a HUD text outside the City scene,
 * and asks GameManager to read inventory and player data.
 */
using UnityEngine;

public class ThirdController : MonoBehaviour
{

    #region 单例
    private static ThirdController _Instance;

    /// <summary>
    /// 角色控制脚本的静态对象
    /// </summary>
    public static ThirdController Instance
    {
        get
        {
            return _Instance;
        }
    }
    #endregion

    /// <summary>
    /// 角色移动速度   这个值不能修改 需要修改 speed
    /// </summary>
    public float defalutSpeed = 4f;

    /// <summary>
    /// 控制角色的位置和角度信息
    /// </summary>
    private Transform m_transform;

    /// <summary>
    /// 获得角色控制速度变量
    /// </summary>
    private Rigidbody rigidbody;

    private ThirdAnimator tdAnimator;
    
    /// <summary>
    /// 角色跑的真实速度
    /// </summary>
    public float speed;

    private Transform hudTextPoint;
    public HUDText hudText;

    //把该脚本先进行初始化操作
    public void Init()
    {
        _Instance = this;
        m_transform = transform;
        rigidbody = GetComponent<Rigidbody>();

        // SetDamage needs hudText, so damage is only handled outside City, where the HUD text
        // exists.
        if(GameManager.Instance.SceneName != "City")
        {
            hudTextPoint = transform.Find("HudTextPoint");
            hudText = HpManager.Instance.GetHudText(hudTextPoint);
        }
        

        speed = defalutSpeed;
        // Falls back to a scene-wide search, which returns the first ThirdAnimator found if
        // several exist.
        if (tdAnimator == null)
        {
            tdAnimator = FindObjectOfType<ThirdAnimator>();
        }

        GameManager.Instance.ReadInventory();
        GameManager.Instance.ReadPlayer();
    }


    /// <summary>
    /// 角色移动的方法 主要在 ThirdInput  中的 Move方法进行调用  
    /// 调用时传入值 ThirdInput 脚本中的 输入 x   z
    /// </summary>
    /// <param name="x"></param>
    /// <param name="z"></param>
    public void MovePlayer(float x, float z, Transform pivot)
    {
        Vector3 v = rigidbody.velocity;
        Vector3 targetDir = pivot.forward * z + pivot.right * x;

        // Normalizing makes diagonal input as fast as straight input; zero input normalizes to
        // zero, so the body stops horizontally.
        Vector3 dir = targetDir.normalized * speed;

        // Vertical speed is never allowed upward: a rising y becomes 0 and a falling y is doubled
        // on each call, e.g. -3 becomes -6, then -12.
        v = new Vector3(dir.x, v.y>0?0:v.y*2, dir.z);

        rigidbody.velocity = v;

        // The 0.1 dead zone keeps small axis drift from turning the character, and it means
        // LookRotation only gets a non-zero direction.
        if (Mathf.Abs(x) > 0.1 || Mathf.Abs(z) > 0.1)
        {
            tdAnimator.IsWalk = true;

            m_transform.rotation = Quaternion.LookRotation(dir);
        }
        else
        {
            tdAnimator.IsWalk = false;
        }

    }

    public int SetDamage(int attack)
    {
        hudText.Add(""+attack,Color.green,0.05f);
        // The Hp setter keeps Hp within 0..FullHp, so the returned value is never negative.
        PlayerInfo.Instance.Hp -= attack;
        return PlayerInfo.Instance.Hp;
    }
}
