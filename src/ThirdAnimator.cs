/*
 * Connects player state to the Animator. UpdateAnim copies the walk and run flags into animator
 * bools and clears them while the game is paused or the cursor is visible. The attack and skill
 * methods fire triggers. TakeDamage sends the damage to ThirdController, shows the hurt effects,
 * and plays either Die or Hit. The IsRun setter also changes ThirdController's speed, so movement
 * and animation stay in step.
 */
using UnityEngine;

public class ThirdAnimator : MonoBehaviour
{

    private bool isWalk;

    public bool IsWalk
    {
        get
        {
            return isWalk;
        }
        set
        {
            isWalk = value;
        }
    }

    private bool isRun;

    public bool IsRun
    {
        get
        {
            return isRun;
        }
        set
        {
            isRun = value;
            if (isRun)
            {
                // Running doubles the default speed, and clearing the flag restores it. For
                // example, a default of 3 gives 6 while running.
                tdController.speed = tdController.defalutSpeed * 2;
            }
            else
            {
                tdController.speed = tdController.defalutSpeed;
            }
        }
    }

    private Animator anim;
    private Rigidbody rigidbody;
    private ThirdController tdController;

    //buff特效位置
    private Transform hurtPoint;


    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        rigidbody = GetComponent<Rigidbody>();
        tdController = FindObjectOfType<ThirdController>();
        hurtPoint = transform.Find("HurtPoint");
        UIController.Instance.HideCursor();
    }

    public void UpdateAnim()
    {
        if (anim == null || !anim.enabled) return;

        // A visible cursor counts as paused. Velocity is zeroed once and both flags are cleared,
        // so the bools below switch the animator to idle.
        if (GameManager.Instance.IsPause || Cursor.visible)
        {
            if (IsWalk == true || IsRun == true)
            {
                rigidbody.velocity = Vector3.zero;
                IsWalk = false;
                IsRun = false;
            }

        }
        anim.SetBool("Walk", isWalk);
        anim.SetBool("Run", isRun);
    }

    public void UpdateAttack()
    {
        anim.SetTrigger("Attack");
    }

    public void UpdateSkill1()
    {
        anim.SetTrigger("Skill1");
    }

    public void UpdateSkill2()
    {
        anim.SetTrigger("Skill2");
    }

    public void UpdateSkill3()
    {
        anim.SetTrigger("Skill3");
    }

    public bool CheckAttack()
    {
        // True only while animator layer 1 is in the state named Empty State.
        return anim.GetCurrentAnimatorStateInfo(1).IsName("Empty State");
    }

    bool CheckSkill()
    {
        // Checked before the Hit trigger, so damage taken during any of the three skill states
        // does not interrupt the skill.
        if(anim.GetCurrentAnimatorStateInfo(1).IsName("Skill1") ||
            anim.GetCurrentAnimatorStateInfo(1).IsName("Skill2") ||
            anim.GetCurrentAnimatorStateInfo(1).IsName("Skill3"))
        {
            return true;
        }
        return false;
    }

    public void TakeDamage(int attack)
    {
        // Damage is ignored entirely while the scene-loading object is active.
        if(UIController.Instance.sceneLoad.activeSelf)
        {
            return;
        }
        //血条变化
        int remainHp = tdController.SetDamage(attack);
        Instantiate(EnemyManager.Instance.hurtEffect, hurtPoint.position, Quaternion.identity);
        BloodScreen.Instance.Show();
        // Zero counts as death, the same as negative HP.
        if (remainHp <= 0)
        {
            //死亡
            anim.SetTrigger("Die");
            SoundManager.Instance.PlayAudio("Die");
            Died.Instance.SetTrue();
        }
        else
        {
            //表示还有血

            //受伤
            if(!CheckSkill())
            {
                anim.SetTrigger("Hit");
            }
            SoundManager.Instance.PlayAudio("PlayerHurt");
        }
    }
}
