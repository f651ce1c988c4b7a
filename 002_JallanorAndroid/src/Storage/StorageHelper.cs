/*
 * Clears the user and contest storage singletons together.
 */
using Jallanor.Android.Storage;

namespace Jallanor.Android.Storage
{
    public class StorageHelper
    {
        public static void ClearStorage()
        {
            UserDataStorage.Instance.Clear();
            ContestDataStorage.Instance.Clear();
        }
    }
}
