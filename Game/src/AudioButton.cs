/*
 * Plays the named sound through AudioManager whenever this UI element is clicked, defaulting to
 * "cancel".
 */
using UnityEngine.EventSystems;

public class AudioButton : UnityEngine.MonoBehaviour, IPointerClickHandler
{
    public string audioName = "cancel";

    public void OnPointerClick(PointerEventData eventData)
    {
        AudioManager.inst.Play(audioName);
    }
}
