using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Loads assets through the loader given to Init and keeps them (locked) until UnlockAssets.
    /// Loading is synchronous; a missing asset is null.
    /// </summary>
    public class ResourceManager : SingletonTemplate<ResourceManager>
    {
        private IResourceLoader _loader;
        private Dictionary<string, Object> _assets = new Dictionary<string, Object>();

        public void Init(IResourceLoader loader)
        {
            _loader = loader;
        }

        public T LoadAsset<T>(string path) where T : Object
        {
            if (_loader == null)
            {
                Debug.LogWarningFormat("ResourceManager is not initialised, {0} not loaded", path);
                return null;
            }
            string key = typeof(T).Name + ":" + path;
            Object asset;
            if (!_assets.TryGetValue(key, out asset))
            {
                asset = _loader.Load<T>(path);
                if (asset != null)
                    _assets[key] = asset;
            }
            return asset as T;
        }

        /// <summary>
        /// Instantiates the prefab at path without a parent; null if it is missing.
        /// </summary>
        public GameObject InstantiateGameObject(string path)
        {
            var prefab = LoadAsset<GameObject>(path);
            return prefab == null ? null : Object.Instantiate(prefab);
        }

        public T InstantiateGameObject<T>(string path) where T : Component
        {
            var go = InstantiateGameObject(path);
            return go == null ? null : go.GetComponent<T>();
        }

        public void UnlockAssets()
        {
            _assets.Clear();
            if (_loader != null)
                _loader.UnloadAll();
        }
    }
}
