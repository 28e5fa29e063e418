namespace Framework
{
    public static class Const
    {
        /// <summary>
        /// Root of the asset paths the game passes to ResourceManager; "" loads from Resources.
        /// </summary>
        public const string ASSET_BUNDLE_ROOT_PATH = "";
    }
}
