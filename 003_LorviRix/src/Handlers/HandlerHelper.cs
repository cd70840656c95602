/*
 * Runs commands and queries through their dispatchers and returns failures as result objects
 * rather than exceptions. Each call may first run a validator, then dispatches inside a
 * HandlerScope while timing the call and logging its start and end. Application errors, aggregate
 * exceptions and any other exception caught there are each turned into an ApplicationError. That
 * error passes through an overridable translation hook, is optionally localized, and is set as
 * Error on a new TResult. Validation and localization stay off until switched on through
 * properties that demand the matching optional dependency.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Castle.MicroKernel;
using log4net;
using LorviRix.Base;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Attributes;
using LorviRix.Contract.Commands;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Exceptions;
using LorviRix.Handlers.Interfaces;
using LorviRix.Interfaces;
using LorviRix.ResourceManagement.Interfaces;

namespace LorviRix.Handlers
{
    public class HandlerHelper : IHandlerHelper
    {
        #region Constructor

        /// <summary>
        /// The error message builder and the validator factory may be left null; they are needed
        /// only once LocalizeErrors or a validator switch is turned on.
        /// </summary>
        public HandlerHelper(ICommandDispatcher commandDispatcher,
                             IQueryDispatcher queryDispatcher,
                             ISystemErrorTranslator systemErrorTranslator,
                             IErrorMessageBuilder errorMessageBuilder = null,
                             IPelbenorValidatorFactory validatorFactory = null)
        {
            _commandDispatcher = commandDispatcher;
            _queryDispatcher = queryDispatcher;
            _errorMessageBuilder = errorMessageBuilder;
            _validatorFactory = validatorFactory;
            _systemErrorTranslator = systemErrorTranslator;
        }

        #endregion

        #region Non-Virtual Members

        /// <summary>
        /// Switching on without a validator factory throws ComponentNotFoundException at once,
        /// which lets ProcessCommand use the factory without a null check; switching off always
        /// succeeds.
        /// </summary>
        public bool UseCommandValidators
        {
            get { return _useCommandValidators; }
            set
            {
                if (value && _validatorFactory == null)
                {
                    throw new ComponentNotFoundException(typeof(IPelbenorValidatorFactory));
                }
                _useCommandValidators = value;
            }
        }

        /// <summary>
        /// Same guard as UseCommandValidators; ProcessQuery reads this switch.
        /// </summary>
        public bool UseQueryValidators
        {
            get { return _useQueryValidators; }
            set
            {
                if (value && _validatorFactory == null)
                {
                    throw new ComponentNotFoundException(typeof(IPelbenorValidatorFactory));
                }
                _useQueryValidators = value;
            }
        }

        /// <summary>
        /// Needs the error message builder, which HandleApplicationError uses to turn a
        /// GlobalizedError into a LocalizedError.
        /// </summary>
        public bool LocalizeErrors
        {
            get { return _localizeErrors; }
            set
            {
                if (value && _errorMessageBuilder == null)
                {
                    throw new ComponentNotFoundException(typeof(IErrorMessageBuilder));
                }
                _localizeErrors = value;
            }
        }

        /// <summary>
        /// Any exception from validation, apart from the missing-validator case ignored below, is
        /// caught by the same handlers as dispatch errors and returned as an error result.
        /// </summary>
        public virtual TResult ProcessCommand<T, TResult>(T command)
            where T : class, ICommand
            where TResult : class, IResult, new()
        {
            try
            {
                if (UseCommandValidators)
                {
                    try
                    {
                        // Other exceptions from validation are not caught here and go to the outer
                        // catches.
                        _validatorFactory.ValidateObject(command);
                    }
                    catch (ComponentNotFoundException)
                    {
                        // do nothing.  validator not a validator for this command
                    }
                }

                return ProcessInput<T, TResult>(command, _commandDispatcher.Dispatch<T, TResult>);
            }
            catch (ApplicationErrorException exception)
            {
                // The catches run from most to least specific: an ApplicationErrorException
                // supplies its own error, while anything else ends up in the system error
                // translator.
                return HandleApplicationError<T, TResult>(exception);
            }
            catch (AggregateException exception)
            {
                return HandleAggregateError<T, TResult>(exception);
            }
            catch (Exception exception)
            {
                return HandleSystemError<T, TResult>(exception);
            }
        }

        /// <summary>
        /// Same flow as ProcessCommand, using the query dispatcher and the query switch, except
        /// that unexpected exceptions are logged here once more before HandleSystemError logs them.
        /// </summary>
        public virtual TResult ProcessQuery<T, TResult>(T query)
            where T : class, IQuery
            where TResult : class, IResult, new()
        {
            try
            {
                if (UseQueryValidators)
                {
                    try
                    {
                        _validatorFactory.ValidateObject(query);
                    }
                    catch (ComponentNotFoundException)
                    {
                        // do nothing.  validator not a validator for this query
                    }
                }

                return ProcessInput<T, TResult>(query, _queryDispatcher.Dispatch<T, TResult>);
            }
            catch (ApplicationErrorException exception)
            {
                return HandleApplicationError<T, TResult>(exception);
            }
            catch (AggregateException exception)
            {
                return HandleAggregateError<T, TResult>(exception);
            }
            catch (Exception exception)
            {
                Log.ErrorFormat("Got unexpected exception: {0}", exception);
                return HandleSystemError<T, TResult>(exception);
            }
        }

        #endregion

        #region Virtual Members

        /// <summary>
        /// Overridable; by default it asks the injected translator, passing the input type's name
        /// as the operation.
        /// </summary>
        protected virtual ApplicationError TranslateSystemError(string operation, Exception exception)
        {
            return _systemErrorTranslator.Translate(operation, exception);
        }

        /// <summary>
        /// Overridable; every error passes through here before localization, and by default it is
        /// returned unchanged.
        /// </summary>
        protected virtual ApplicationError TranslateApplicationError(ApplicationError error)
        {
            return error;
        }

        #endregion

        #region Static Members

        /// <summary>
        /// Shared path for commands and queries. A HandlerScope stays open for the whole dispatch,
        /// so the lifetime scope tied to it is disposed when the call ends, and begin and end
        /// logging bracket the timed dispatch.
        /// </summary>
        private static TResult ProcessInput<T, TResult>(T input, Func<T, TResult> dispatch)
            where TResult : class, IResult, new()
        {
            using (new HandlerScope())
            {
                // Only inputs deriving from CommandBase carry an id; for anything else cmdId is
                // null, and log lines get no id suffix.
                string cmdId = (input as CommandBase)?.CommandId.ToString();

                // Stays null when dispatch throws; WriteEndLog then skips the slow warning and
                // logs NONE as details, while the original exception continues upward.
                TimedResult<TResult> timedResult = null;
                try
                {
                    WriteBeginLog<T, TResult>(input, cmdId);

                    // We are observing that sometimes this does not obey the caller's thread timeout
                    timedResult = Time(() => dispatch(input));
                }
                finally
                {
                    // This is so in the case of an exception, we preserve the existing exception by not causing a new exception here
                    WriteEndLog<T, TResult>(timedResult, cmdId);
                }

                // Reached only when dispatch returned, so timedResult is set here.
                return timedResult.Result;
            }
        }

        /// <summary>
        /// Logs the raw exception along with the input type, then builds the error through
        /// TranslateSystemError and wraps it like any application error.
        /// </summary>
        private TResult HandleSystemError<T, TResult>(Exception exception)
            where TResult : class, IResult, new()
        {
            string prefix = GetPrefix(typeof(T));
            string typeName = typeof(T).Name;
            string message = $"Unhandled System Error while processing '{prefix}' '{typeName}'";

            Log.Error(message, exception);

            return HandleApplicationError<TResult>(TranslateSystemError(typeName, exception));
        }

        private TResult HandleApplicationError<T, TResult>(ApplicationErrorException exception)
            where TResult : class, IResult, new()
        {
            string prefix = $"Application Error while processing '{GetPrefix(typeof(T))}' '{typeof(T).Name}'";

            // The exception builds its own error, including any inner error chain.
            ApplicationError error = exception.GetError();
            Log.ErrorFormat("'{0}': '{1}'", prefix, error);
            Log.Debug("Stacktrace = ", exception);

            return HandleApplicationError<TResult>(error);
        }

        private TResult HandleApplicationError<TResult>(ApplicationError error)
            where TResult : class, IResult, new()
        {
            // Only a GlobalizedError is localized, and only with LocalizeErrors on; any other
            // error, such as a LocalizedError, goes into the result as translated.
            error = TranslateApplicationError(error);

            if (LocalizeErrors)
            {
                GlobalizedError globalError = error as GlobalizedError;
                if (globalError != null)
                {
                    LocalizedError localError = globalError.Localize(_errorMessageBuilder);
                    Log.ErrorFormat("Title: {0}  Message: {1}  Details: {2}", localError.Title, localError.Message, localError.Details);
                    error = localError;
                }
            }

            // Only Error is set; all other members keep whatever TResult's parameterless
            // constructor gives them.
            TResult result = new TResult {Error = error};
            return result;
        }

        /// <summary>
        /// Prefers the first ApplicationErrorException among the direct inner exceptions, so its
        /// category survives; inner exceptions nested deeper are not searched. Otherwise the first
        /// inner exception, whatever its type, goes down the system error path.
        /// </summary>
        private TResult HandleAggregateError<T, TResult>(AggregateException aggregateException)
            where TResult : class, IResult, new()
        {
            ApplicationErrorException applicationException =
                aggregateException.InnerExceptions.OfType<ApplicationErrorException>().FirstOrDefault();
            if (applicationException != null)
            {
                Log.ErrorFormat("Got AggregateException while processing '{0}' '{1}'.  Using '{2}' to construct result.",
                    GetPrefix(typeof (T)), typeof(T).Name, applicationException.GetType().GetFriendlyName());
                return HandleApplicationError<T, TResult>(applicationException);
            }

            Exception systemException = aggregateException.InnerExceptions.First();

            string message = string.Format(
                "Unhandled AggregateException while processing '{0}' '{1}'.  Using first exception '{2}' in list of exceptions to construct result.",
                GetPrefix(typeof (T)), typeof (T).GetFriendlyName(), systemException.GetType().GetFriendlyName());
            Log.Error(message, aggregateException);

            return HandleSystemError<T, TResult>(systemException);
        }


        /// <summary>
        /// A type without a LogAttribute is logged; the attribute can switch off only the
        /// info-level lines, not the debug ones.
        /// </summary>
        private static bool ShouldLog(Type type)
        {
            LogAttribute logAttribute = type.GetCustomAttribute<LogAttribute>();
            return logAttribute == null || logAttribute.ShouldLog;
        }

        /// <summary>
        /// At debug level the full property dump is written for every type, regardless of
        /// LogAttribute; otherwise an info line is written only for types that ShouldLog allows.
        /// </summary>
        private static void WriteBeginLog<T, TResult>(T commandQueryOrResult, string cmdId)
        {
            Type type = typeof(T);

            // For commands, we want to add the identifier to the text
            string cmd = !string.IsNullOrEmpty(cmdId) ? $" [{cmdId}]" : string.Empty;

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Processing {0} {1}->{2}{3} Details: {4}", GetPrefix(type), type.Name, typeof(TResult).Name,
                    cmd, CommandQueryHelper.GetPropertiesAsString(commandQueryOrResult));
                return;
            }

            if (Log.IsInfoEnabled && ShouldLog(type))
            {
                Log.InfoFormat("Processing {0} {1}->{2}{3}", GetPrefix(type), type.Name, typeof(TResult).Name, cmd);
            }
        }

        /// <summary>
        /// The slow-call warning is checked before the debug and info branches, so it is issued
        /// whenever a completed dispatch took two seconds or more.
        /// </summary>
        private static void WriteEndLog<T, TResult>(TimedResult<TResult> timedResult, string cmdId)
        {
            Type type = typeof(T);

            // For commands, we want to add the identifier to the text
            string cmd = !string.IsNullOrEmpty(cmdId) ? $" [{cmdId}]" : string.Empty;

            if (timedResult != null && timedResult.DispatchProcessWasLong)
            {
                Log.WarnFormat("{0} took {1} seconds to complete.", type.Name, timedResult.ElapsedTime.TotalSeconds);
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Finished {0} {1}->{2}{3} Details: {4}", GetPrefix(type), type.Name, typeof(TResult).Name,
                    cmd, timedResult != null ? CommandQueryHelper.GetPropertiesAsString(timedResult.Result) : "NONE");
                return;
            }

            if (Log.IsInfoEnabled && ShouldLog(type))
            {
                Log.InfoFormat("Finished {0} {1}->{2}{3}", GetPrefix(type), type.Name, typeof(TResult).Name, cmd);
            }
        }

        /// <summary>
        /// Example: a type implementing ICommand gives Command, and one implementing both ICommand
        /// and IQuery also gives Command, since that check comes first; a type implementing neither
        /// gives [Unknown:'TypeName'].
        /// </summary>
        private static string GetPrefix(Type typeOfT)
        {
            if (CommandInterface.IsAssignableFrom(typeOfT))
            {
                return "Command";
            }
            if (QueryInterface.IsAssignableFrom(typeOfT))
            {
                return "Query";
            }
            return $"[Unknown:'{typeOfT.Name}']";
        }

        /// <summary>
        /// Carries the dispatch result together with its elapsed time and whether it reached the
        /// slow threshold.
        /// </summary>
        private class TimedResult<TResult>
        {
            public bool DispatchProcessWasLong { get; set; }
            public TimeSpan ElapsedTime { get; set; }
            public TResult Result { get; set; }
        }

        /// <summary>
        /// If dispatch throws, the exception passes straight through, and no TimedResult is built.
        /// </summary>
        private static TimedResult<TResult> Time<TResult>(Func<TResult> dispatch)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            TResult result = dispatch();

            TimeSpan elapsedTime = stopwatch.Elapsed;
            return new TimedResult<TResult>
            {
                DispatchProcessWasLong = elapsedTime.TotalSeconds >= LongElapsedTimeThresholdInSeconds,
                ElapsedTime = elapsedTime,
                Result = result
            };
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Seconds at or above which a dispatch counts as slow: 2.0 s is slow, 1.99 s is not.
        /// </summary>
        private const int LongElapsedTimeThresholdInSeconds = 2;
        /// <summary>
        /// Logger named after HandlerHelper, shared with subclasses and also written by the static
        /// helpers.
        /// </summary>
        protected static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // These interfaces are used to determine whether validators need to be run
        private static readonly Type CommandInterface = typeof (ICommand);
        /// <summary>
        /// In the code shown, these two types are read only by GetPrefix, which labels log and
        /// error text.
        /// </summary>
        private static readonly Type QueryInterface = typeof (IQuery);

        private readonly ICommandDispatcher _commandDispatcher;
        private readonly IQueryDispatcher _queryDispatcher;
        private readonly IErrorMessageBuilder _errorMessageBuilder;
        private readonly IPelbenorValidatorFactory _validatorFactory;
        /// <summary>
        /// All three switches start false.
        /// </summary>
        private bool _useCommandValidators;
        private bool _useQueryValidators;
        private bool _localizeErrors;
        private readonly ISystemErrorTranslator _systemErrorTranslator;

        #endregion
    }
}
