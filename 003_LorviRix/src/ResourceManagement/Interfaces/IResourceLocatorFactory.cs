/*
 * Factory contract that returns a resource locator for a given name.
 */
namespace LorviRix.ResourceManagement.Interfaces
{
    public interface IResourceLocatorFactory
    {
        IResourceLocator Create(string name);
    }
}
