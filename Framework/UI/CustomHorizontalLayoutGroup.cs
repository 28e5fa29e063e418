using DG.Tweening;
using UnityEngine;

namespace Framework.UI
{
    /// <summary>
    /// Lays the active children out in one centred row, in sibling order, only when asked (never
    /// every frame, so it does not fight drags and tweens).
    /// </summary>
    public class CustomHorizontalLayoutGroup : MonoBehaviour
    {
        private const float TWEEN_DURATION = 0.4f;

        public float spacing;

        /// <summary>
        /// Moves the children at once, or tweens them there when animate is true.
        /// </summary>
        public void SetLayoutHorizontal(bool animate)
        {
            float width = -spacing;
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i) as RectTransform;
                if (child.gameObject.activeSelf)
                    width += child.rect.width + spacing;
            }
            float x = -width / 2;
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i) as RectTransform;
                if (!child.gameObject.activeSelf)
                    continue;
                var pos = new Vector2(x + child.rect.width * child.pivot.x, 0);
                x += child.rect.width + spacing;
                child.DOKill();
                if (animate)
                    child.DOAnchorPos(pos, TWEEN_DURATION);
                else
                    child.anchoredPosition = pos;
            }
        }
    }
}
