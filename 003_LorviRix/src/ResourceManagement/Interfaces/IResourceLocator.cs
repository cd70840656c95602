/*
 * Contract for looking up a string resource by its key.
 */
using LorviRix.Base;
using LorviRix.Lifecycle;

namespace LorviRix.ResourceManagement.Interfaces
{
    public interface IResourceLocator
    {
        string GetString(string key);
    }
}
