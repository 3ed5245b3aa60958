// Stand-in for the NGUI widgets the game uses (NGUI can't be had here): buttons with EventDelegate
// lists, labels, sliders, sprites, a column grid, AddChild, an alpha tween, a follower and HUD text.
// Nothing is drawn; each keeps the state a screen would show.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    readonly MonoBehaviour target;
    readonly string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute()
    {
        if (target) Host.Call(target, methodName);
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToArray()) d.Execute();
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    void OnClick() => EventDelegate.Execute(onClick);
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UISprite : MonoBehaviour
{
    public float alpha = 1;
    public string spriteName;
}

public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    public float cellHeight = 60;

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        int i = 0;
        foreach (var child in transform.GetComponentsInChildren<Transform>())
            if (child.parent == transform) child.localPosition = new Vector3(0, -cellHeight * i++, 0);
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        return go;
    }
}

// Fades the UISprite on its object from `from` to `to` over `duration` seconds of frames.
public class TweenAlpha : MonoBehaviour
{
    public float from = 1, to = 0, duration = 1;
    float time;
    bool playing;

    public void ResetToBeginning()
    {
        time = 0;
        var sprite = GetComponent<UISprite>();
        if (sprite) sprite.alpha = from;
    }

    public void PlayForward()
    {
        playing = true;
        enabled = true;
    }

    void Update()
    {
        if (!playing) return;
        time += Time.deltaTime;
        var sprite = GetComponent<UISprite>();
        if (sprite) sprite.alpha = Mathf.Lerp(from, to, duration > 0 ? time / duration : 1);
        if (time >= duration) playing = false;
    }
}

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;

    void Update()
    {
        if (target) transform.position = target.position;
    }
}

public class HUDText : MonoBehaviour
{
    public Font trueTypeFont;
    public List<string> texts = new List<string>();

    public void Add(object text, Color color, float stayDuration) => texts.Add(text.ToString());
}
