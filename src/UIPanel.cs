using UnityEngine;

/// <summary>
/// 面板基类. The pattern of PlayerStateSystem shared by the panels: Awake sets Instance and
/// registers the panel under its object name, Start hides it.
/// </summary>
public class UIPanel<T> : MonoBehaviour where T : UIPanel<T>
{
    private static T _Instance;

    public static T Instance
    {
        get
        {
            return _Instance;
        }
    }

    protected virtual void Awake()
    {
        _Instance = (T)this;

        GameManager.Instance.AddUIForm(name, gameObject);
    }

    protected virtual void Start()
    {
        gameObject.SetActive(false);
    }

    public void PlayAnim()
    {
        // 开关面板
        if (gameObject.activeSelf)
        {
            GameManager.Instance.SetActivity("", "");
        }
        else
        {
            GameManager.Instance.SetActivity(name, "");
        }
    }

    public void SetTrue()
    {
        // 打开面板
        GameManager.Instance.SetActivity(name, "");
    }
}
