using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Loads assets by path (extension included); a missing asset is null.
    /// </summary>
    public interface IResourceLoader
    {
        T Load<T>(string path) where T : Object;
        void UnloadAll();
    }
}
