/*
 * Wires the player's components and turns keyboard and mouse input into movement, camera turns,
 * animation flags and panel toggles. Start initializes ThirdController and ThirdCamera. It then
 * restores the City position and the two rotations from PlayerData when GameManager reports a
 * saved position. Contact with objects tagged Map, NPC, Skill or Shop opens the matching
 * interface, and all but Map need the latched Space release.
 */
using UnityEngine;

/// <summary>
/// Reads player input. Move and camera rotation run in LateUpdate, and hotkeys in Update. Space
/// reaches OnCollisionStay through FixedUpdate, once per press.
/// </summary>
public class ThirdInput : MonoBehaviour
{
    //获得相机控制脚本
    protected ThirdCamera tdCamera;

    //获得角色控制脚本
    protected ThirdController tdController;

    protected ThirdAnimator tdAnimator;

    // 纵向移动速度
    private float verticalSpeed = 1.0f;
    // 横向移动速度
    private float horizontalSpeed = 1.0f;

    private float x, z;
    private float mouseX, mouseY;

    // 空格松开只交给一个物理步：本帧的第一步，本帧没有物理步时交给下一步
    private bool spaceUp, spaceLeft;
    /// <summary>
    /// -1 matches no real frame, so the first FixedUpdate can accept a release.
    /// </summary>
    private int spaceFrame = -1;

    // 进行初始化操作
    private void Start()
    {
        //首先获得脚本ThirdController
        tdController = GetComponent<ThirdController>();

        //调用角色控制脚本的 Init方法  进行初始化操作
        if (tdController != null)
            tdController.Init();
        
        //获得相机摄像机脚本
        tdCamera = FindObjectOfType<ThirdCamera>();

        // Unity's object truth test also treats a destroyed camera as missing.
        if (tdCamera)
            tdCamera.InitTarget(transform);

        tdAnimator = GetComponent<ThirdAnimator>();
        if (tdAnimator == null)
        {
            tdAnimator = FindObjectOfType<ThirdAnimator>();
        }

        // ReadPosition is called before the scene check, so it runs in every scene. tdCamera is
        // used below without its own check.
        if (GameManager.Instance.ReadPosition() && GameManager.Instance.SceneName == "City")
        {
            transform.position = PlayerData.Instance.position;
            transform.rotation = PlayerData.Instance.rotation;
            tdCamera.transform.rotation = PlayerData.Instance.cRotation;
        }
    }

    /// <summary>
    /// 讲相机的输入方法 移动到LateUpate进行处理   防止相机抖动问题
    /// </summary>
    private void LateUpdate()
    {
        //暂停了 直接返回
        if (GameManager.Instance.IsPause)
            return;

        //鼠标解锁了不控制摄像机
        if (Cursor.visible)
        {
            // A visible cursor stops camera, movement, run and attack input together, not only the
            // camera.
            return;
        }

        //相机转动操作
        Rotate();

        //角色移动方法
        Move();

        RunInput();

        AttackInput();

    }


    // 移动的方法
    public void Move()
    {     
        if (tdCamera == null)
            return;

        //使用unity的 input 类的方法  获得横纵向输入  0~1  
        x = Input.GetAxis("Horizontal");
        z = Input.GetAxis("Vertical");
        
        // Input is zeroed when CheckAttack returns false, but MovePlayer still runs, so velocity
        // and the walk flag are reset.
        if(!tdAnimator.CheckAttack())
        {
            x = 0;
            z = 0;
        }

        //调用ThirdController 脚本的 MovePlayer方法  控制角色移动
        // 把前后左右移动交给ThirdController
        tdController.MovePlayer(x, z, tdCamera.pivot);
    }
    
    /// <summary>
    /// 每个物理步开始时决定本步是否处理空格松开
    /// </summary>
    public void FixedUpdate()
    {
        // A release seen in this frame counts only on its first step, because spaceFrame is set to
        // the current frame afterward. E.g. with two steps in one frame, the first accepts and the
        // second sees the same frame and rejects.
        spaceUp = spaceLeft || (Input.GetKeyUp(KeyCode.Space) && spaceFrame != Time.frameCount);
        // Cleared once handed over, so a carried release counts for exactly one step.
        spaceLeft = false;
        spaceFrame = Time.frameCount;
    }

    /// <summary>
    /// 把状态栏  信息栏 的按键信息放到  这个方法
    /// 暂停的进行状态栏 和信息栏 按键的判断 
    /// </summary>
    private void Update()
    {
        // Runs before the pause check, so animation updates and the Space carry-over are both
        // recorded while paused.
        tdAnimator.UpdateAnim();

        // 本帧没有物理步，空格留给下一步
        spaceLeft |= Input.GetKeyUp(KeyCode.Space) && spaceFrame != Time.frameCount;

        if(GameManager.Instance.IsPause)
        return;

        // 状态栏 M键
        if (Input.GetKeyUp(KeyCode.M))
        {
            PlayerStateSystem.Instance.PlayAnim();
        }
        // 背包栏  I键
        if (Input.GetKeyUp(KeyCode.I))
        {
            PlayerBackpack.Instance.PlayAnim();
        }
        //装备
        if(Input.GetKeyUp(KeyCode.U))
        {
            PlayerEquipment.Instance.PlayAnim();
        }
        //任务
        if(Input.GetKeyUp(KeyCode.O))
        {
            PlayerTask.Instance.PlayAnim();
        }

        if(Input.GetKeyUp(KeyCode.Escape))
        {
            // With all panels hidden, Escape opens the system panel in City or the transcript
            // panel elsewhere; otherwise it calls SetActivity with empty names, the same call the
            // panels use to close.
            if(GameManager.Instance.isAllHide)
            {
                if (GameManager.Instance.SceneName == "City")
                {
                    SystemPanel.Instance.PlayAnim();
                }
                else
                {
                    TranscriptSystem.Instance.PlayAnim();
                }
            }
            else
            {
                GameManager.Instance.SetActivity("","");
            }
        }

    }

    //角色奔跑的方法
    private void RunInput()
    {
        //按下shift键  播放奔跑动画。修改IsRun  在Animator中进行控制动画状态
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // IsRun is cleared only on the frame Shift is released, and RunInput is skipped while
            // paused or while the cursor is visible.
            tdAnimator.IsRun = true;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            tdAnimator.IsRun = false;
        }
    }
    private void AttackInput()
    {
        ///鼠标左键攻击
        if (Input.GetMouseButtonDown(0))
        {
            tdAnimator.UpdateAttack();
        }
    }
    //控制摄像机旋转的方法
    public void Rotate()
    {
        // 计算纵向旋转  
        // 以 当前脚本transform 的 x 轴  旋转  鼠标 沿Y轴滑动的值
        mouseY = verticalSpeed * Input.GetAxis("Mouse Y");

        // 计算横向旋转  
        // 以 当前脚本transform 的 y 轴  旋转  鼠标 沿x轴滑动的值
        mouseX = horizontalSpeed * Input.GetAxis("Mouse X");

        // With both speeds at 1.0, the raw axis deltas reach the camera unchanged.
        tdCamera.UpdateRotate(mouseY, mouseX);
    }


    private void OnCollisionStay(Collision col)
    {

        if (GameManager.Instance.IsPause)
            return;

        // Needs no Space, so the map is shown on every physics step of contact.
        if (col.gameObject.tag == "Map")
        {
            UIController.Instance.SetMapActive();
        }



        //接受任务  提交任务
        if (spaceUp && col.gameObject.tag == "NPC")
        {
            // The object name must start with four digits, e.g. a name beginning 1001 gives task
            // id 1001; a shorter or non-numeric prefix throws.
            int id = int.Parse(col.gameObject.name.Substring(0, 4));

            // A finished task opens the task panel; otherwise TaskUI is filled for this NPC's id.
            if(PlayerTask.Instance.HasTaskFinish(id))
            {
                GameManager.Instance.SetActivity(PlayerTask.Instance.name,"");
            }
            else
            {
                TaskUI.Instance.InitItemList(id);
            }

            // The early returns mean one contact handles at most one of the NPC, Skill and Shop
            // cases per step.
            return;
        }

        if(spaceUp && col.gameObject.tag == "Skill")
        {
            SkillUI.Instance.SetTrue();
            return;
        }

        if(spaceUp && col.gameObject.tag == "Shop")
        {
            ShopUI.Instance.SetTrue();
        }
  
    }
}
