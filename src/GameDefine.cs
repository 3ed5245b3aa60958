using UnityEngine;

/// <summary>
/// Screen constants for a 1920x1080 screen whose UI origin is at the centre.
/// </summary>
public static class GameDefine
{
    // 隐藏位置 屏幕外
    public static Vector3 hidePoint = new Vector3(5000, 5000, 0);

    // 屏幕像素转UI坐标的比例 x
    public static float xFactor = 1;

    // 屏幕像素转UI坐标的比例 y
    public static float yFactor = 1;

    // UI原点的偏移 x (屏幕宽度的一半)
    public static float x = 960;

    // UI原点的偏移 y (屏幕高度的一半)
    public static float y = 540;
}
