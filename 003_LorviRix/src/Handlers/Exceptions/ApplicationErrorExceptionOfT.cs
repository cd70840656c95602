/*
 * Adds typed category data, stored from the constructor and handed back as the base class's
 * untyped category, so concrete subclasses only supply GetErrorImpl.
 */
using System;
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;

namespace LorviRix.Handlers.Exceptions
{
    public abstract class ApplicationErrorException<T> : ApplicationErrorException, IApplicationError<T>
        where T : ErrorCategory
    {
        internal ApplicationErrorException(string message, T data) : base(message)
        {
            CategoryData = data;
        }

        internal ApplicationErrorException(string message, Exception innerException, T data)
            : base(message, innerException)
        {
            CategoryData = data;
        }

        /// <summary>
        /// Set only by the constructors; a null value is kept as given.
        /// </summary>
        public T CategoryData { get; private set; }

        protected override ErrorCategory GetCategoryDataImpl()
        {
            return CategoryData;
        }
    }
}
