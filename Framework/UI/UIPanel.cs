using UnityEngine;
using UnityEngine.UI;

namespace Framework.UI
{
    /// <summary>
    /// Base of every panel. PanelManager instantiates a fresh panel on each open; OnOpen adds the
    /// listeners, and OnClose removes them, unregisters the panel and destroys it.
    /// </summary>
    public class UIPanel : MonoBehaviour
    {
        protected CanvasScaler _canvasScaler;
        private bool _closed;

        protected virtual void Awake()
        {
            _canvasScaler = gameObject.GetOrAddComponent<CanvasScaler>();
        }

        public virtual void OnOpen(params object[] param)
        {
            AddListeners();
        }

        protected virtual void AddListeners()
        {
        }

        protected virtual void RemoveListeners()
        {
        }

        /// <summary>
        /// Closes the panel; safe to call again.
        /// </summary>
        public virtual void OnClose()
        {
            Close();
        }

        /// <summary>
        /// Closes without the subclass's OnClose (PanelManager.CloseAll and reopening use it).
        /// </summary>
        internal void Close()
        {
            if (!Release())
                return;
            gameObject.SetActive(false);
            Destroy(gameObject);
        }

        protected virtual void OnDestroy()
        {
            Release();
        }

        private bool Release()
        {
            if (_closed)
                return false;
            _closed = true;
            RemoveListeners();
            PanelManager.inst.Remove(this);
            return true;
        }
    }
}
