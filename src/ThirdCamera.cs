using UnityEngine;

/// <summary>
/// Singleton for the camera that orbits and follows the hero. InitTarget must run before
/// FixedUpdate does any work.
/// </summary>
public class ThirdCamera : MonoBehaviour
{
    #region 单利
    private static ThirdCamera _Instance;

    public static ThirdCamera Instance
    {
        get
        {
            // Looked up lazily on first access, and that first access also keeps the camera alive
            // across scene loads.
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<ThirdCamera>();
                DontDestroyOnLoad(_Instance.gameObject);
            }

            return _Instance;
        }
    }
    #endregion

    /// <summary>
    /// 相机的 Transform 组件
    /// </summary>
    public Transform m_transform;

    /// <summary>
    /// 相机的目标对象
    /// </summary>
    public Transform target;

    public Transform pivot;

    public float eulerXmax = 25;

    public float eulerXmin = 8;

    /// <summary>
    /// 相机跟随的平滑值
    /// </summary>
    public float smoothPosition = 20f;

    public float smoothRotate = 20f;
    /// <summary>
    /// 相机与目标的默认距离
    /// </summary>
    public float defalutDistance = 7f;

    /// <summary>
    /// 相机与目标的默认高度
    /// </summary>
    public float defalutHeight = 5.7f;

    public Vector3 euler;





    /// <summary>
    /// 初始化相机目标方法   主要在ThirdInput中的Start方法中调用
    /// </summary>
    /// <param name="target"></param>
    public void InitTarget(Transform target)
    {
        m_transform = transform;
        this.target = target;
        
        // 相机先赋值目标的角度
        Vector3 targetEuler = target.eulerAngles;
        // x值 默认设置成15
        targetEuler.x = 15f;
        // 相机的角度 赋值给它
        m_transform.eulerAngles = targetEuler;

        // 计算相机默认的位置
        // 相机与目标的距离Z  和  相机与目标的高度y  
        Vector3 position = target.forward * -1 * defalutDistance + target.up * defalutHeight + target.position;

        m_transform.position = position;

        // A new pivot object is created on every InitTarget call. It carries only the camera's
        // yaw, so the hero's move directions stay horizontal.
        pivot = new GameObject("MovePivot").transform;

        UpdatePivot();
    }

    private void FixedUpdate()
    {
        // Target is null until ThirdInput.Start calls InitTarget, which also sets m_transform and
        // pivot.
        if (target == null)
        {
            return;
        }

        UpdatePivot();

        CameraMovement();
    }
    /// <summary>
    /// 更新相机旋转的Pivot的值
    /// </summary>
    private void UpdatePivot()
    {
        // Zeroing pitch and roll keeps pivot.forward flat. With the camera pitched to 15,
        // pivot.forward still has no vertical part.
        Vector3 targetEuler = m_transform.eulerAngles;
        targetEuler.x = 0;
        targetEuler.z = 0;
        pivot.eulerAngles = targetEuler;
    }

    /// <summary>
    /// 相机跟随移动实际就是相机的 位置   和相机旋转 
    /// </summary>
    private void CameraMovement()
    {
        // 相机跟随目标移动的目标点
        // 值随着 pivot 的旋转进行变化  
        Vector3 position = pivot.forward * -1 * defalutDistance + pivot.up * defalutHeight + target.position;

        // In FixedUpdate Time.deltaTime is the fixed step. With 20 and a 0.02 step, t is 0.4, so
        // the camera covers 40% of the remaining gap each step. A t of 1 or more snaps it onto the
        // point.
        m_transform.position = Vector3.Lerp(m_transform.position, position, smoothPosition * Time.deltaTime);

    }

    /// <summary>
    /// 旋转相机
    /// </summary>
    /// <param name="mouseY"></param>
    /// <param name="mouseX"></param>
    public void UpdateRotate(float mouseY, float mouseX)
    {
        // 计算旋转
        euler = m_transform.eulerAngles;
        // The vertical mouse axis drives pitch (x), and the horizontal one drives yaw (y).
        euler.x -= mouseY;
        euler.x = ClampAngle(euler.x, eulerXmin, eulerXmax);
        euler.y += mouseX;

        m_transform.eulerAngles = euler;

    }

    //欧拉角限制在某个值的方法
    public float ClampAngle(float angle, float min, float max)
    {
        // eulerAngles reports 0..360, so the angle is folded into -270..270 before clamping. For
        // example, 350 becomes -10 and is then clamped to 8. Without the fold, 350 would clamp to
        // 25.
        do
        {
            if (angle < -270)
            {
                angle += 360;
            }

            if (angle > 270)
            {
                angle -= 360;
            }

        } while (angle < -270 || angle > 270);

        return Mathf.Clamp(angle, min, max);
    }


}
