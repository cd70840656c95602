/*
 * Maps a resource id to a property name.
 */
namespace LorviRix.Interfaces
{
    public interface IPropertyNameLookupService
    {
        string GetPropertyName(string resourceId);
    }
}
