using UnityEngine;

/// <summary>
/// UI shell: the cursor, the "not enough coin" hint, the map and the loading screen.
/// </summary>
public class UIController : MonoBehaviour
{
    private static UIController _Instance;

    public static UIController Instance
    {
        get
        {
            return _Instance;
        }
    }

    // 加载界面
    public GameObject sceneLoad;

    // 地图
    private GameObject map;

    // 金币不足的提示
    private UISprite hitSprite;
    private TweenAlpha hitTween;

    private void Awake()
    {
        _Instance = this;

        hitSprite = transform.Find("Hit").GetComponent<UISprite>();
        hitTween = transform.Find("Hit").GetComponent<TweenAlpha>();
        map = transform.Find("Map").gameObject;
        sceneLoad = transform.Find("SceneLoad").gameObject;

        // The map is a form too, so Escape's close-all hides it.
        GameManager.Instance.AddUIForm(map.name, map);
    }

    public void ShowCursor()
    {
        Cursor.visible = true;
    }

    public void HideCursor()
    {
        Cursor.visible = false;
    }

    /// <summary>
    /// 显示金币不足的提示 (同BloodScreen.Show 淡出)
    /// </summary>
    public void PlayHit()
    {
        hitSprite.alpha = 1;
        hitTween.ResetToBeginning();
        hitTween.PlayForward();
    }

    public void SetMapActive()
    {
        map.SetActive(true);
    }
}
