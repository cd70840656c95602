/*
 * Entry point that processes commands and queries into typed results. It has switches that turn
 * command validation, query validation and error localization on or off.
 */
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results.Interfaces;

namespace LorviRix.Handlers.Interfaces
{
    public interface IHandlerHelper
    {
        bool UseCommandValidators { get; set; }
        bool UseQueryValidators { get; set; }
        bool LocalizeErrors { get; set; }
        TResult ProcessCommand<T, TResult>(T command) where T : class, ICommand where TResult : class, IResult, new();
        TResult ProcessQuery<T, TResult>(T query) where T : class, IQuery where TResult : class, IResult, new();
    }
}
