using System;
using System.Collections.Generic;
using System.Linq;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Resources;
using LorviRix.ResourceManagement;
using LorviRix.ResourceManagement.Interfaces;
using log4net;
using System.Threading.Tasks;

namespace LorviRix.Base.Extensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// For Logging
        /// </summary>
        private static readonly ILog Log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        public static ApplicationError ToApplicationError(this Exception e,
            ErrorMessageId id = ErrorMessageId.UnexpectedFailure)
        {
            // An ApplicationErrorException, or one inside an AggregateException, keeps its own
            // error. Anything else becomes a GlobalizedError with the given id and only the
            // exception message.
            var error = (e.AsApplicationErrorException()?.GetError() ??
                         new GlobalizedError(id,
                             new UnexpectedFailureCategory()
                             {
                                 ExceptionMessage = e.Message
                             }));
            return error;
        }

        /// <summary>
        /// Checks if Exception is either of type ApplicationErrorException or of type AggregateException and has any
        /// inner exception of type ApplicationErrorException
        /// </summary>
        public static LorviRix.Handlers.Exceptions.ApplicationErrorException AsApplicationErrorException(this Exception e)
        {
            // Only direct inner exceptions of an AggregateException are searched; nested
            // aggregates are not flattened.
            var error = (e as LorviRix.Handlers.Exceptions.ApplicationErrorException) ?? (e as AggregateException)?.InnerExceptions.FirstOrDefault(x => x is LorviRix.Handlers.Exceptions.ApplicationErrorException);
            return (LorviRix.Handlers.Exceptions.ApplicationErrorException)error;
        }

        /// <summary>
        /// Checks if AggregateException has any inner exception of type ApplicationErrorException,
        /// if not returns defaultWrapper(first innerException) or aggregateException itself if it doesn't have 
        /// innerExceptions
        /// defaultWrapper is the function applied to wrap exception: defaultWrapper(firstInnerException) 
        /// or defaultWrapper(aggregateException) if not inner Exceptions
        /// defaultWrapper can be replaced for other different patterns of wrapping exception
        /// </summary>
        public static Exception GetApplicationExceptionIfExists(this AggregateException aggregateException,
            Func<Exception, Exception> defaultWrapper = null)
        {
            var applicationError =
                aggregateException.InnerExceptions.FirstOrDefault(x => x is ApplicationErrorException);
            // By default no wrapping is done and the exception is returned as is.
            defaultWrapper = defaultWrapper ?? (e => e);

            // A found application exception is returned unwrapped. Otherwise only the first inner
            // exception is kept and wrapped, and the others are dropped.
            return applicationError ??
                   defaultWrapper(aggregateException.InnerExceptions.FirstOrDefault() ?? aggregateException);
        }

        /// <summary>
        /// Handles the AggregateException from a task, checks for inner AppException if exists throws it, if not 
        /// rethrows the AggregateException
        /// </summary>
        public static void HandleApplicationException(this AggregateException aggregateException)
        {
            try
            {
                // Throwing from the predicate stops Handle at the first ApplicationErrorException
                // and sends it straight to the caller. If none is found, Handle rethrows a new
                // AggregateException of the unhandled inner exceptions.
                aggregateException.Handle(x =>
                {
                    if (x is LorviRix.Handlers.Exceptions.ApplicationErrorException exception)
                    {
                        throw exception;
                    }
                    return false;
                });
            }
            //while waiting a task can be canceled because of null reference and causes this exception, tests pass
            //if the TaskCanceledException is removed, used specially for ws and api tests, but this way there won't
            //be any confusion with operationExceptions that are null and the client shouldn't know or notice
            catch (System.Threading.Tasks.TaskCanceledException errorEx)
            {
                Log.ErrorFormat("Got TaskCanceledException from AggregateException.Handle... {0}", errorEx);
                // Rethrowing the original aggregate here restarts its stack trace.
                throw aggregateException;
            }
        }

        public static LocalizedError ToLocalizedError(this LorviRix.Handlers.Exceptions.ApplicationErrorException ex,
            IErrorMessageBuilder msgBuilder = null)
        {
            ApplicationError error = ex.GetError();
            // Any ApplicationError that is neither a LocalizedError nor a GlobalizedError makes
            // this cast throw InvalidCastException. With no builder given, the error strings
            // resources are used.
            return (error as LocalizedError) ??
                   ((GlobalizedError) error).Localize(
                       msgBuilder ??
                       new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager, null));
        }

        public static LocalizedError ToLocalizedError(this ApplicationError error,
            IErrorMessageBuilder msgBuilder = null)
        {
            return (error as LocalizedError) ??
                   ((GlobalizedError) error).Localize(
                       msgBuilder ??
                       new ErrorMessageBuilder(ErrorMessageStrings.ResourceManager, null));
        }

        public static void SetData<T>(this Exception ex, T data)
        {
            // Keyed by type, so only one value per type can be stored, and a later call replaces
            // an earlier one.
            ex.Data[typeof(T)] = data;
        }

        public static T GetData<T>(this Exception ex)
        {
            // A missing entry gives null, which throws NullReferenceException when T is a value
            // type.
            return (T) ex.Data[typeof(T)];
        }

        public static IEnumerable<Exception> EnumerateChain(this Exception exception)
        {
            Exception e = exception;
            // The chain is walked lazily from outermost to innermost. A null start gives an empty
            // sequence.
            while (e != null)
            {
                yield return e;
                e = e.InnerException;
            }
        }

        public static string MessageChain(this Exception ex)
        {
            return ex.EnumerateChain().ToStringWithSeparator(" ---> ", e => e.Message);
        }
    }
}
