/*
 * Upgrader result that implements IResult by exposing a settable ApplicationError, which derived
 * results inherit.
 */
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;

namespace LorviRix.Contract.Upgrade
{
    public class BaseUpgraderResult : IResult
    {


        public LorviRix.Contract.Results.ApplicationError Error { get; set; }
    }
}
