/*
 * Lazily created shared instance: the first read of Instance builds T with its parameterless
 * constructor and, when T derives from Singleton<T>, calls InitializeSingleton once before
 * returning it.
 */
namespace PogoTools
{
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                    var singleton = _instance as Singleton<T>;
                    if (singleton != null)
                    {
                        singleton.InitializeSingleton();
                    }
                }
                return _instance;
            }
        }

        protected virtual void InitializeSingleton()
        {
        }
    }
}
