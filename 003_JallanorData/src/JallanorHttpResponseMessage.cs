/*
 * HttpResponseMessage extended with a settable Message string.
 */
using System.Net.Http;

namespace Jallanor.Data
{
    public class JallanorHttpResponseMessage : HttpResponseMessage
    {
        public string Message { get; set; }
    }
}
