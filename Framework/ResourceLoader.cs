/*
 * Maps asset paths onto Unity's Resources folder: the constructor's root is prefixed and any
 * extension dropped, and UnloadAll frees unused assets.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Loads from Resources: root + path without its extension ("Config/ACardConfig.csv" ->
    /// "Config/ACardConfig").
    /// </summary>
    public class ResourceLoader : IResourceLoader
    {
        private string _rootPath;

        public ResourceLoader(string rootPath)
        {
            _rootPath = rootPath;
        }

        public T Load<T>(string path) where T : Object
        {
            int dot = path.LastIndexOf('.');
            // Only a dot after the last slash is an extension, so "UI/v1.2/Icon" stays whole.
            if (dot > path.LastIndexOf('/'))
                path = path.Substring(0, dot);
            return Resources.Load<T>(_rootPath + path);
        }

        public void UnloadAll()
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
