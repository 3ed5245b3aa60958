/*
 * Spawns world-following HUD widgets under this object: Awake publishes the instance and loads the
 * health bar and floating-text prefabs plus a font from Resources. Each Get method adds a clone as
 * an NGUI child and points its UIFollowTarget at the given transform.
 */
using UnityEngine;

public class HpManager : MonoBehaviour
{
    private static HpManager _Instance;

    public static HpManager Instance
    {
        get
        {
            return _Instance;
        }
    }

    private GameObject hpBar;
    private GameObject hudText;
    private Font font;

    void Awake()
    {
        _Instance = this;
        hpBar = Resources.Load<GameObject>("Prefabs/UI/HpBar");
        hudText = Resources.Load<GameObject>("Prefabs/UI/HudText");
        font = Resources.Load<Font>("Font/normal");
    }

    /// <summary>
    /// 生成一个血条
    /// </summary>
    /// <param name="trans">血条需要附着的位置</param>
    /// <returns>血条UI</returns>
    public UISlider GetHpBar(Transform trans)
    {
        GameObject go = NGUITools.AddChild(gameObject, hpBar);
        go.GetComponent<UIFollowTarget>().target = trans;
        // The caller receives the slider on the clone's child named Bg, not the root object. That
        // child must exist in the prefab.
        return go.transform.Find("Bg").GetComponent<UISlider>();
    }

    /// <summary>
    /// 生成一个文字效果
    /// </summary>
    /// <param name="trans">文字效果需要跟随的位置</param>
    /// <returns>HUD</returns>
    public HUDText GetHudText(Transform trans)
    {
        GameObject go = NGUITools.AddChild(gameObject, hudText);
        go.GetComponent<UIFollowTarget>().target = trans;
        HUDText hud = go.GetComponent<HUDText>();
        // The loaded font is assigned to every new HUDText, so each widget draws with the same
        // TrueType font.
        hud.trueTypeFont = font;
        return hud;
    }
}
