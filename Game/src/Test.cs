/*
 * Moves a target RectTransform to a clicked point and logs the click and resulting screen
 * positions for comparison.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Test : MonoBehaviour, IPointerClickHandler
{
    public Canvas canvas;
    public RectTransform target;

    public void OnPointerClick(PointerEventData eventData)
    {
        Vector2 pPos = eventData.position;
        Debug.Log("test " + pPos);
        Vector2 lPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent as RectTransform, pPos, Camera.main, out lPos);

        // Shifts the target left by half its width before placing it in the parent's local space.
        lPos.x -= target.rect.width / 2;
        target.localPosition = lPos;
        var sPos = Camera.main.WorldToScreenPoint(target.position);
        Debug.Log("s1 " + sPos);
    }
}
