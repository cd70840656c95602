/*
 * Holds exceptions identified by an error message id instead of text. The static class offers
 * shortcuts that create or throw them. The generic class builds a diagnostic message from id,
 * title and category, and converts itself and any inner exception into a GlobalizedError for
 * results. It can also be rebuilt from such an error through its internal constructor.
 */
using System;
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Resources;
using Encoding = System.Text.Encoding;

namespace LorviRix.Handlers.Exceptions
{
    public static class GlobalizedErrorException
    {
        public static GlobalizedErrorException<ErrorCategory> Create(ErrorMessageId messageID)
        {
            // Message-id-only form: it uses a plain ErrorCategory instance and no default title.
            return new GlobalizedErrorException<ErrorCategory>(messageID, new ErrorCategory(), null);
        }

        public static GlobalizedErrorException<T> Create<T>(ErrorMessageId messageID, T data, ErrorMessageId? defaultTitle = null)
            where T : ErrorCategory
        {
            return new GlobalizedErrorException<T>(messageID, data, defaultTitle);
        }

        public static GlobalizedErrorException<T> Create<T>(ErrorMessageId messageID, T data, Exception innerException, ErrorMessageId? defaultTitle = null)
            where T : ErrorCategory
        {
            return new GlobalizedErrorException<T>(messageID, data, defaultTitle, innerException);
        }

        /// <summary>
        /// Always throws and never returns.
        /// </summary>
        public static void Throw<T>(ErrorMessageId messageID, T data, ErrorMessageId? defaultTitle = null)
            where T : ErrorCategory
        {
            throw Create(messageID, data, defaultTitle);
        }
    }

    public sealed class GlobalizedErrorException<T> : ApplicationErrorException<T>, IGlobalizedError
        where T : ErrorCategory
    {
        public GlobalizedErrorException(ErrorMessageId messageID, T data, ErrorMessageId? defaultTitle) 
            : base(FormatMessage(defaultTitle, messageID, data), data)
        {
            DefaultTitle = defaultTitle;
            MessageID = messageID;
        }

        public GlobalizedErrorException(ErrorMessageId messageID, T data, ErrorMessageId? defaultTitle, Exception innerException) : base(FormatMessage(defaultTitle, messageID, data), innerException, data)
        {
            DefaultTitle = defaultTitle;
            MessageID = messageID;
        }

        /// <summary>
        /// Inverse of GetErrorImpl: inner errors are turned back into exceptions through
        /// CreateException, and a non-null category that is not a T makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal GlobalizedErrorException(GlobalizedError error) :
            this(error.MessageID, (T)error.CategoryData, error.DefaultTitle, (error.InnerError == null) ? null : error.InnerError.CreateException())
        {
        }

        public ErrorMessageId? DefaultTitle { get; private set; }
        public ErrorMessageId MessageID { get; private set; }

        /// <summary>
        /// Example: id X, no title and category C give "MessageId=X, DefaultTitle=,
        /// CategoryData={C}", where C is the category's ToString; the doubled braces print literal
        /// braces, and a null title prints as empty.
        /// </summary>
        private static string FormatMessage(ErrorMessageId? defaultTitle, ErrorMessageId messageID,
                                            ErrorCategory categoryData)
        {
            return string.Format("MessageId={0}, DefaultTitle={1}, CategoryData={{{2}}}",
                                 messageID, defaultTitle, categoryData);
        }

        protected override ApplicationError GetErrorImpl()
        {
            var error = new GlobalizedError(MessageID,
                                  CategoryData,
                                  DefaultTitle);
            // An inner ApplicationErrorException adds its own error, so the chains nest; any other
            // inner exception becomes an UnexpectedInnerFailure error holding its message and full
            // text, with no title.
            if (InnerException != null)
            {
                var aee = InnerException as ApplicationErrorException;
                if (aee != null)
                {
                    error.InnerError = aee.GetError();
                }
                else
                {
                    error.InnerError = new GlobalizedError(ErrorMessageId.UnexpectedInnerFailure,
                                                  new UnexpectedFailureCategory
                                                      {ExceptionDetails = InnerException.ToString(), ExceptionMessage = InnerException.Message},
                                                  null);
                }
            }
            return error;
        }
    }
}
