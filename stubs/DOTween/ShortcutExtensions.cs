// Stand-in for DOTween's transform shortcut (DOTween can't be had here): there is no tween loop, so
// the move is applied at once.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration) =>
            target.position += byValue;
    }
}
