/*
 * Keeps a panel of level, HP and MP labels and bars in step with the shared PlayerInfo. Awake
 * finds the child widgets by path, Start subscribes to InfoChange and draws everything once, and
 * OnDestroy unsubscribes. Each change event redraws only the widgets for the state it names.
 * States it does not handle, such as Attack, Coin or Equip, leave the panel untouched.
 */
using UnityEngine;

public class PlayerHead : MonoBehaviour
{

    //主角等级显示的组件
    public UILabel level_Label;

    //主角Hp大小的组件
    private UILabel hp_Label;

    //主角Mp大小的组件
    private UILabel mp_Label;
    
    //血槽
    private UISlider hpSlider;

    //蓝槽
    private UISlider mpSlider;



    PlayerInfo info;

    private void Awake()
    {
        //等级 血量 蓝量
        level_Label = transform.Find("Level_Label").GetComponent<UILabel>();
        hpSlider = transform.Find("HP_ProgressBar").GetComponent<UISlider>();
        mpSlider = transform.Find("MP_ProgressBar").GetComponent<UISlider>();
        hp_Label = transform.Find("HP_ProgressBar/HP_Label").GetComponent<UILabel>();
        mp_Label = transform.Find("MP_ProgressBar/MP_Label").GetComponent<UILabel>();


    }

    private void Start()
    {
        info = PlayerInfo.Instance;

        // Subscribing does not replay earlier values, so the All call below is what fills the
        // panel with the stats that already exist.
        info.InfoChange += PlayerInfoChange;

        PlayerInfoChange(InfoState.All);
    }

    private void OnDestroy()
    {
        // Must remove the same handler added in Start; otherwise the long-lived PlayerInfo keeps
        // calling into a destroyed component.
        info.InfoChange -= PlayerInfoChange;
    }
    //根据key设置不同的组件显示
    private void PlayerInfoChange(InfoState state)
    {
        if(state == InfoState.All)
        {
            UpdateValue();
        }
        
        else if (state == InfoState.Hp || state == InfoState.FullHp)
        {
            // A FullHp event also redraws current HP, because the FullHp setter may have pulled Hp
            // down without raising an Hp event.
            hp_Label.text = info.Hp + "/" + info.FullHp;
            // Casting both sides to float keeps the fraction from truncating to 0; e.g. Hp 60 of
            // FullHp 100 gives 0.6.
            hpSlider.value = (float)info.Hp / (float)info.FullHp;
        }
        else if (state == InfoState.Mp || state == InfoState.FullMp)
        {
            mp_Label.text = info.Mp + "/" + info.FullMp;
            mpSlider.value = (float)info.Mp / (float)info.FullMp;
        }
        else if (state == InfoState.Level)
        {
            level_Label.text = info.Level + ""; 
        }
   
    }

    //为初始化属性值
    private void UpdateValue()
    {
        level_Label.text = info.Level + "";

        hp_Label.text = info.Hp + "/" + info.FullHp;

        mp_Label.text = info.Mp + "/" + info.FullMp;
        
        hpSlider.value = (float)info.Hp / (float)info.FullHp;


        mpSlider.value = (float)info.Mp / (float)info.FullMp;

    }



}
