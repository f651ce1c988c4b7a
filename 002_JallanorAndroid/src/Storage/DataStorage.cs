/*
 * Base for per-type singletons, each wrapping the SimpleStorage group named by its subclass's key.
 */
using PerpetualEngine.Storage;

namespace Jallanor.Android.Storage
{
    public abstract class DataStorage<T> where T : DataStorage<T>, new()
    {
        protected static T _instance;

        protected SimpleStorage _storage;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The new() constraint allows calling each subclass's parameterless
                    // constructor here.
                    _instance = new T();
                }

                return _instance;
            }
        }

        public DataStorage(string key)
        {
            this._storage = SimpleStorage.EditGroup(key);
        }
    }
}
