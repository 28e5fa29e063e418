using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Framework.UI
{
    /// <summary>
    /// Opens panels from their views at "UI/Panels/&lt;type name&gt;.prefab" under a UI root. The
    /// root's last child is on top: panels stack by layer, then by open order.
    /// </summary>
    public class PanelManager : SingletonTemplate<PanelManager>
    {
        /// <summary>
        /// Panels kept above the others (layer 0); tooltips ("PanelTips...") are layer 2.
        /// </summary>
        private static readonly Dictionary<string, int> _layers = new Dictionary<string, int>
        {
            { "PanelGuide", 1 }, { "PanelTopMessage", 3 }, { "PanelLoading", 4 }, { "PanelNetHoldOn", 5 }, { "PanelReconnect", 6 },
        };

        private List<UIPanel> _panels = new List<UIPanel>();
        private Transform _root;

        public T OpenPanel<T>(params object[] param) where T : UIPanel
        {
            return OpenPanel(typeof(T), param) as T;
        }

        /// <summary>
        /// Opens a fresh panel of panelType, closing an open one of that type first.
        /// </summary>
        public UIPanel OpenPanel(Type panelType, params object[] param)
        {
            var open = Find(panelType);
            if (open != null)
                open.Close();
            var prefab = ResourceManager.inst.LoadAsset<GameObject>("UI/Panels/" + panelType.Name + ".prefab");
            if (prefab == null)
            {
                Debug.LogErrorFormat("panel view {0} not found", panelType.Name);
                return null;
            }
            if (_root == null)
                _root = new GameObject("UIRoot", typeof(Canvas)).transform;
            var panel = Object.Instantiate(prefab, _root, false).GetComponent<UIPanel>();
            _panels.Add(panel);
            foreach (var p in _panels.OrderBy(p => Layer(p.GetType().Name)))
                p.transform.SetAsLastSibling();
            panel.OnOpen(param);
            return panel;
        }

        public void ClosePanel<T>() where T : UIPanel
        {
            var panel = Find(typeof(T));
            if (panel != null)
                panel.OnClose();
        }

        public T GetPanel<T>() where T : UIPanel
        {
            return Find(typeof(T)) as T;
        }

        /// <summary>
        /// Closes every open panel without the panels' own OnClose.
        /// </summary>
        public void CloseAll()
        {
            foreach (var panel in _panels.ToArray())
                panel.Close();
        }

        internal void Remove(UIPanel panel)
        {
            _panels.Remove(panel);
        }

        private UIPanel Find(Type panelType)
        {
            return _panels.Find(p => p.GetType() == panelType);
        }

        private static int Layer(string name)
        {
            int layer;
            if (_layers.TryGetValue(name, out layer))
                return layer;
            return name.StartsWith("PanelTips") ? 2 : 0;
        }
    }
}
