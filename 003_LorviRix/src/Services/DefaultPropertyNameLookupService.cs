/*
 * Base lookup whose GetPropertyName returns the resource id unchanged; subclasses may override it
 * to map ids to names.
 */
using log4net;
using LorviRix.Contract.Results;
using LorviRix.Interfaces;
using LorviRix.ResourceManagement.Interfaces;

namespace LorviRix.Services
{
    public abstract class DefaultPropertyNameLookupService : IPropertyNameLookupService
    {
        public virtual string GetPropertyName(string resourceId)
        {
            return resourceId;
        }
    }
}
