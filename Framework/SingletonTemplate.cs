namespace Framework
{
    /// <summary>
    /// Lazy singleton for plain classes. Clearing _inst makes the next inst build a fresh instance.
    /// </summary>
    public class SingletonTemplate<T> where T : class, new()
    {
        protected static T _inst;

        public static T inst
        {
            get
            {
                if (_inst == null)
                    _inst = new T();
                return _inst;
            }
        }
    }
}
