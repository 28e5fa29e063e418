using System;

namespace Framework.Config
{
    /// <summary>
    /// Marks a config class; path is its CSV table, loaded through ResourceManager.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ConfigAttribute : Attribute
    {
        public string path;
    }
}
