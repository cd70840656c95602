/*
 * Defines the base for exceptions that carry an error category and can describe themselves as an
 * ApplicationError. Subclasses provide both through the two abstract Impl methods behind the
 * public wrappers, and callers can test or filter the exception by category type.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using LorviRix.Contract.Results;
using Encoding = System.Text.Encoding;

namespace LorviRix.Handlers.Exceptions
{
    public abstract class ApplicationErrorException : Exception
    {
        internal ApplicationErrorException(string message) : base(message)
        {
        }

        internal ApplicationErrorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ErrorCategory GetCategoryData()
        {
            return GetCategoryDataImpl();
        }

        protected abstract ApplicationError GetErrorImpl();

        public ApplicationError GetError()
        {
            return GetErrorImpl();
        }

        protected abstract ErrorCategory GetCategoryDataImpl();

        public void ThrowIfNot<TCategory>()
            where TCategory : ErrorCategory
        {
            ThrowIfNot(typeof (TCategory));
        }

        /// <summary>
        /// Returns if the category data is an instance of any listed type, derived types included;
        /// with no types given, or with a null category, it throws this exception.
        /// </summary>
        public void ThrowIfNot(params Type[] categoryTypes)
        {
            var data = GetCategoryDataImpl();
            if (categoryTypes.Any(categoryType => categoryType.IsInstanceOfType(data)))
            {
                // found a matching category type so we're good to go
                return;
            }
            // Throwing the object again replaces its recorded stack trace with this point.
            throw this;
        }

        public bool Is<TCategory>()
            where TCategory : ErrorCategory
        {
            // A null category gives false.
            return (GetCategoryDataImpl() as TCategory) != null;
        }
    }
}
