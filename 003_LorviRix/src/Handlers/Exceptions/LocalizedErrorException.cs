/*
 * Holds exceptions that carry a display-ready title, message and details next to typed category
 * data. The static class creates or throws them. The generic class converts itself and its inner
 * exception chain into a LocalizedError, or is rebuilt from one through its internal constructor.
 */
using System;
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;
using Encoding = System.Text.Encoding;

namespace LorviRix.Handlers.Exceptions
{
    public static class LocalizedErrorException
    {
        /// <summary>
        /// Always throws; the new exception has no inner exception.
        /// </summary>
        public static void Throw<T>(string title, string message, string details, T data)
            where T : ErrorCategory
        {
            throw new LocalizedErrorException<T>(title, message, details, data);
        }

        public static LocalizedErrorException<T> Create<T>(string title, string message, string details, T data)
            where T : ErrorCategory
        {
            return new LocalizedErrorException<T>(title, message, details, data);
        }
    }

    public sealed class LocalizedErrorException<T> : ApplicationErrorException<T>, ILocalizedError
        where T : ErrorCategory
    {
        public LocalizedErrorException(string title, string message, string details, T data)
            : base(message, data)
        {
            Title = title;
            Details = details;
        }

        public LocalizedErrorException(string title, string message, string details, T data, Exception innerException)
            : base(message, innerException, data)
        {
            Title = title;
            Details = details;
        }

        /// <summary>
        /// Inverse of GetErrorImpl: inner errors become exceptions again through CreateException,
        /// and a non-null category that is not a T makes the cast throw InvalidCastException.
        /// </summary>
        internal LocalizedErrorException(LocalizedError error) :
            this(error.Title, error.Message, error.Details, (T)error.CategoryData, (error.InnerError == null) ? null : error.InnerError.CreateException())
        {
        }

        public string Title { get; }
        public string Details { get; private set; }

        protected override ApplicationError GetErrorImpl()
        {
            // Message here is the inherited Exception.Message, so the text given at construction
            // comes back as the error's message.
            var error = new LocalizedError(Title,
                                  Message,
                                  Details,
                                  CategoryData);

            if (InnerException != null)
            {
                var aee = InnerException as ApplicationErrorException;
                if (aee != null)
                {
                    error.InnerError = aee.GetError();
                }
                else
                {
                    // Any inner exception that is not an ApplicationErrorException becomes a
                    // generic "Unexpected Failure" error, and its full text appears both as the
                    // details and in the category.
                    error.InnerError = new LocalizedError("Unexpected Failure",
                                                 InnerException.Message,
                                                 InnerException.ToString(),
                                                 new UnexpectedFailureCategory
                                                     {ExceptionDetails = InnerException.ToString(), ExceptionMessage = InnerException.Message});
                }
            }
            return error;
        }
    }
}
