/*
 * Edits one keyed value of an ApplicationError through a ref argument.
 */
using LorviRix.Contract.Results;

namespace LorviRix.Interfaces
{
    public interface IApplicationErrorDataChanger
    {
        bool ApplyChange(ApplicationError error, string key, ref object obj);
    }
}
