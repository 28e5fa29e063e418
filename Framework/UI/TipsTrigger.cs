using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework.UI
{
    /// <summary>
    /// Press-and-hold trigger for tooltips: triggerEvent(true) on pointer down, and (false) on
    /// pointer up or when disabled while held.
    /// </summary>
    public class TipsTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public event Action<bool> triggerEvent;

        private bool _isOn;

        public void OnPointerDown(PointerEventData eventData)
        {
            _isOn = true;
            if (triggerEvent != null)
                triggerEvent(true);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Release();
        }

        private void OnDisable()
        {
            Release();
        }

        public void ClearEvent()
        {
            triggerEvent = null;
        }

        private void Release()
        {
            if (!_isOn)
                return;
            _isOn = false;
            if (triggerEvent != null)
                triggerEvent(false);
        }
    }
}
