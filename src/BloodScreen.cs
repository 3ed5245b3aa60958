/*
 * Flashes a hurt overlay: Awake publishes this component as Instance, and Show makes the sprite
 * fully opaque, then replays its alpha tween from the start.
 */
using UnityEngine;

public class BloodScreen : MonoBehaviour
{
    private static BloodScreen _Instance;

    public static BloodScreen Instance
    {
        get
        {
            return _Instance;
        }
    }

    private UISprite uiSprite;
    private TweenAlpha tweenAlpha;
    
    void Awake()
    {
        _Instance = this;
        tweenAlpha = GetComponent<TweenAlpha>();
        uiSprite = GetComponent<UISprite>();
    }

    /// <summary>
    /// 图片显示
    /// </summary>
    public void Show()
    {
        uiSprite.alpha = 1;
        // Rewinding before PlayForward makes a hit during a running fade start the fade again.
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
    }
}
