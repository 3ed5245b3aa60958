/*
 * Drives a stats panel showing experience, attack, defense, level and power from the shared
 * PlayerInfo. Awake registers the instance and registers the panel with GameManager under its
 * object name. Start subscribes to InfoChange, fills every label once and then hides the panel.
 * Change events update only the matching widget, and PlayAnim toggles the panel through
 * GameManager.SetActivity.
 */
using UnityEngine;

public class PlayerStateSystem : MonoBehaviour
{
    private static PlayerStateSystem _Instance;

    public static PlayerStateSystem Instance
    {
        get
        {
            // Assigned only in Awake, so this is null until the panel object has woken.
            return _Instance;
        }
    }

    //获得主角"经验"数值UI的label组件
    private UILabel exp_label;

    //获得主角"攻击"数值UI的label组件
    private UILabel attack_label;

    //获得主角"防御"数值UI的label组件
    private UILabel defense_label;

    //获得主角"等级"数值UI的label组件
    private UILabel level_label;

    //获得主角"战力"数值UI的label组件
    private UILabel power_label;

    //获得主角"经验"数值UI的Slider组件
    private UISlider exp_slider;


    private PlayerInfo info;


    private void Awake()
    {
        _Instance = this;

        exp_label = transform.Find("Exp_Label/Exp_Fg/ExpValue").GetComponent<UILabel>();
        attack_label = transform.Find("Attack_Label/AttackValue").GetComponent<UILabel>();
        defense_label = transform.Find("Defense_Label/DefenseValue").GetComponent<UILabel>();
        level_label = transform.Find("Level_Label/LevelValue").GetComponent<UILabel>();
        power_label = transform.Find("Power_Label/PowerValue").GetComponent<UILabel>();

        exp_slider = transform.Find("Exp_Label/Exp_Fg").GetComponent<UISlider>();

        GameManager.Instance.AddUIForm(name, gameObject);
    }

    private void Start()
    {
        info = PlayerInfo.Instance;
        //向此委托中  增加方法
        info.InfoChange += PlayerInfoChange;

        // Filled before the panel is hidden. The subscription stays while hidden, so the labels
        // keep updating.
        PlayerInfoChange(InfoState.All);

        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        info.InfoChange -= PlayerInfoChange;
    }
    //根据能力值修改不同的组件中显示的数值
    private void PlayerInfoChange(InfoState state)
    {
        // States not listed, such as Hp, Mp, Coin or Equip, are ignored. After a level-up the
        // experience bar still refreshes, because the Exp setter raises Exp after its Level
        // events.
        if (state == InfoState.All)
        {
            UpdateValue();
        }
        //经验
        else if (state == InfoState.Exp)
        {
            exp_label.text = info.Exp + "/" + info.FullExp;
            // Float division gives the bar fraction; e.g. 150 of 600 is 0.25.
            exp_slider.value = (float)info.Exp / (float)info.FullExp;
        }
        //等级
        else if (state == InfoState.Level)
        {
            level_label.text = info.Level + "";
        }
        //攻击
        else if (state == InfoState.Attack)
        {
            attack_label.text = info.Attack + "";
        }
        //防御
        else if (state == InfoState.Defense)
        {
            defense_label.text = info.Defense + "";
        }
        //战里值
        else if (state == InfoState.Power)
        {
            power_label.text = info.Power + "";
        }
    }

    private void UpdateValue()
    {
        exp_label.text = info.Exp + "/" + info.FullExp;

        attack_label.text = info.Attack + "";

        defense_label.text = info.Defense + "";

        level_label.text = info.Level + "";

        power_label.text = info.Power + "";

        exp_slider.value = (float)info.Exp / (float)info.FullExp;
    }

    public void PlayAnim()
    {
        // An open panel calls SetActivity with empty names, and a closed one passes this object's
        // name, the same name it was registered under in Awake.
        if (gameObject.activeSelf)
        {
            GameManager.Instance.SetActivity("", "");
        }
        else
        {
            GameManager.Instance.SetActivity(name, "");
        }
    }
}
