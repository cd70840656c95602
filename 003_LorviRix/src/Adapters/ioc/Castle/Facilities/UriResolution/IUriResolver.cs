using System;
using LorviRix.Lifecycle;

namespace LorviRix.Adapters.ioc.Castle.Facilities.UriResolution
{
    /// <summary>
    /// Resolves a URI to an instance of T; it is both releasable and disposable.
    /// </summary>
    public interface IUriResolver : IRelease, IDisposable
    {
        T Resolve<T>(Uri uri);
    }
}
