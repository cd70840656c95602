/*
 * Applies data changes to an ApplicationError in place and returns nothing.
 */
using LorviRix.Contract.Results;

namespace LorviRix.Interfaces
{
    public interface IApplicationErrorDataChangerService
    {
        void ApplyChanges(ApplicationError error);
    }
}
