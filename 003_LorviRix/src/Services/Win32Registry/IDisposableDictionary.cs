using System;
using System.Collections.Generic;

namespace LorviRix.Services.Win32Registry
{
    /// <summary>
    /// A dictionary that holds resources, such as open registry keys, until it is disposed.
    /// </summary>
    public interface IDisposableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IDisposable
    {
    }
}
