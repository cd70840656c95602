using System;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results;
using LorviRix.Interfaces;

namespace Obrotro.AppLayering.Agent.Service.Services
{
    /// <summary>
    /// Turns an exception that a handler let escape into the error its result carries: an
    /// application error keeps its own, anything else is UnexpectedFailure.
    /// </summary>
    public class SystemErrorTranslator : ISystemErrorTranslator
    {
        public ApplicationError Translate(string operation, Exception exception)
        {
            return exception.ToApplicationError();
        }
    }
}
