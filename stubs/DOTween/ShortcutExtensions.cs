// Stand-in for DOTween's shortcut extensions (Demigiant): each tween sets its target's end value when it lands.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each shortcut here sets its target's end value in one step when the tween lands, and
    /// snapping is ignored; DOTween moves the value along its eased curve on every frame.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.position = endValue);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(new Tweener(), target, duration, () => { Vector3 p = target.localPosition; p.x = endValue; target.localPosition = p; });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(new Tweener(), target, duration, () => { Vector3 p = target.localPosition; p.y = endValue; target.localPosition = p; });
        }

        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.localPosition = target.localPosition + byValue);
        }

        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            // The jump power and jump count are ignored, so the target goes straight to the end
            // position; DOTween moves it along arcs.
            return DOTween.Make(new Tweener(), target, duration, () => target.position = endValue);
        }

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // Only the last point is used, so the target lands there without passing through the
            // others as DOTween does.
            return DOTween.Make(new Tweener(), target, duration, () => { if (path != null && path.Length > 0) target.position = path[path.Length - 1]; });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.eulerAngles = endValue);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.localScale = endValue);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.localScale = new Vector3(endValue, endValue, endValue));
        }

        // A shake or a punch ends where it began.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength)
        {
            return DOTween.Make(new Tweener(), target, duration, null);
        }

        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            return DOTween.Make(new Tweener(), target, duration, null);
        }

        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => { Color c = target.color; c.a = endValue; target.color = c; });
        }
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => { Color c = target.color; c.a = endValue; target.color = c; });
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.alpha = endValue);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => { Color c = target.color; c.a = endValue; target.color = c; });
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => { Color c = target.color; c.a = endValue; target.color = c; });
        }

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.text = endValue);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.anchoredPosition = endValue);
        }

        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.anchoredPosition3D = endValue);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return DOTween.Make(new Tweener(), target, duration, () => target.sizeDelta = endValue);
        }
    }
}
