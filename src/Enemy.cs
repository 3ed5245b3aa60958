using UnityEngine;

/// <summary>
/// An enemy that can be hit. It has no AI. PlayerAttack reaches TakeDamage through SendMessage.
/// </summary>
public class Enemy : MonoBehaviour
{
    public float fullHp = 100;

    private float hp;

    // 血条
    private UISlider hpBar;

    // 伤害文字
    private HUDText hudText;

    private void Start()
    {
        hp = fullHp;
        EnemyManager.Instance.enemyList.Add(gameObject);

        hpBar = HpManager.Instance.GetHpBar(transform);
        hpBar.value = 1;
        hudText = HpManager.Instance.GetHudText(transform);
    }

    /// <summary>
    /// args is {damage, power, interval}. Only damage is used.
    /// </summary>
    void TakeDamage(float[] args)
    {
        hp -= args[0];
        hpBar.value = hp / fullHp;
        hudText.Add("" + args[0], Color.red, 0.05f);

        //死亡
        if (hp <= 0)
        {
            EnemyManager.Instance.enemyList.Remove(gameObject);
            // The slider sits on the bar's child "Bg", so its parent is the clone HpManager made.
            Destroy(hpBar.transform.parent.gameObject);
            Destroy(hudText.gameObject);
            Destroy(gameObject);
        }
    }
}
