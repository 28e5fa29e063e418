using UnityEngine;

namespace Framework
{
    public static class UnityExtensions
    {
        public static T GetOrAddComponent<T>(this GameObject go) where T : Component
        {
            T component = go.GetComponent<T>();
            if (component == null)
                component = go.AddComponent<T>();
            return component;
        }

        /// <summary>
        /// Whether the world rects of area and other (usually a child of area) overlap.
        /// </summary>
        public static bool OverlapsChild(this RectTransform area, RectTransform other)
        {
            // Both rects are built from world corners, so the test works across different parents
            // and scales.
            return WorldRect(area).Overlaps(WorldRect(other));
        }

        private static Rect WorldRect(RectTransform rectTransform)
        {
            var corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            // Corners come bottom-left, top-left, top-right, bottom-right, so 0 and 2 give the
            // minimum and maximum; a rotated rect becomes the rect spanning those two corners.
            return Rect.MinMaxRect(corners[0].x, corners[0].y, corners[2].x, corners[2].y);
        }
    }
}
