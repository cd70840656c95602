using System;
using System.Diagnostics.CodeAnalysis;

namespace LorviRix.Adapters.ioc.Castle.Facilities.UriResolution
{
  /// <summary>
  /// Declares the uri schemes a class supports.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
  [ExcludeFromCodeCoverage]
  public class UriSchemeAttribute : Attribute
  {
    /// <summary>
    /// A class may declare several schemes by repeating the attribute.
    /// </summary>
    public string Scheme { get; }

    public UriSchemeAttribute(string scheme)
    {
      Scheme = scheme;
    }
  }
}
