/*
 * Process-wide string-keyed object dictionary shared by all callers.
 */
using System.Collections.Generic;

namespace Jallanor.Data
{
    public static class TempStorage
    {
        public static IDictionary<string, object> Data = new Dictionary<string, object>();
    }
}
