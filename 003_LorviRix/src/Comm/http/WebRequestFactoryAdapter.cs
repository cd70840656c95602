/*
 * Exposes the static WebRequest.Create through an IWebRequestCreate instance that can be passed
 * around.
 */
using System.Net;

namespace LorviRix.Comm.http
{
    public class WebRequestFactoryAdapter : IWebRequestCreate
    {
        public WebRequest Create(System.Uri uri)
        {
            return WebRequest.Create(uri);
        }
    }
}
