/*
 * Turns an exception raised during a named operation into an ApplicationError.
 */
using System;
using LorviRix.Contract.Results;

namespace LorviRix.Interfaces
{
    public interface ISystemErrorTranslator
    {
        ApplicationError Translate(string operation, Exception exception);
    }
}
