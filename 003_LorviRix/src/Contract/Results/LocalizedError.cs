using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Exceptions;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// An error with its title, message, and details localized and stored as strings, intended for use in logging and output in a specific locale
    /// </summary>
    [DataContract]
    public sealed class LocalizedError : ApplicationError, ILocalizedError
    {
        /// <summary> Parameterless constructor required for for instantiation during serialization and DI. </summary>
        public LocalizedError() { }

        /// <summary> Constructor for internal framework use. </summary>
        public LocalizedError(string title, string message, string details, ErrorCategory categoryData) : base(categoryData)
        {
            Title = title;
            Message = message;
            Details = details;
        }

        /// <summary>Gets or sets the localized title for the message emitted by the exception created during error processing.</summary>
        [DataMember]
        public string Title { get; set; }

        /// <summary>Gets or sets the localized main body of the error message emitted by the exception created during error processing.</summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>Gets or sets localized supplemental details for the message emitted by the exception created during error processing.</summary>
        [DataMember]
        public string Details { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // The doubled braces print literal braces around the category text.
            return $"Title=\"{Title}\", Message=\"{Message}\", Details=\"{Details}\", {{CategoryData={{{CategoryData}}}";
        }

        /// <inheritdoc />
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // Accepts only G, T, M and D, in any letter case; null is treated as G. Any other
            // specifier throws FormatException.
            if (!Formatters.TryGetValue(format ?? "G", out var formatter))
            {
                throw new FormatException("Format specifier was invalid");
            }
            return formatter(this);
        }

        internal override ApplicationErrorException InternalCreateException()
        {
            // The cache is a plain Dictionary, so the check, insert and read are locked.
            CreateExceptionDelegate createException;
            lock (CreateExceptionMethods)
            {
                // A null CategoryData throws here.
                if (!CreateExceptionMethods.ContainsKey(CategoryData.GetType()))
                {
                    CreateExceptionMethods.Add(CategoryData.GetType(), (CreateExceptionDelegate)Delegate.CreateDelegate(typeof(CreateExceptionDelegate), GenericCreateExceptionMethod.MakeGenericMethod(CategoryData.GetType())));
                }
                createException = CreateExceptionMethods[CategoryData.GetType()];
            }

            return createException(this);
        }

        private delegate ApplicationErrorException CreateExceptionDelegate(LocalizedError instance);

        private static readonly MethodInfo GenericCreateExceptionMethod = new CreateExceptionDelegate(GenericCreateException<ErrorCategory>).Method.GetGenericMethodDefinition();
        private static readonly Dictionary<Type, CreateExceptionDelegate> CreateExceptionMethods = new Dictionary<Type, CreateExceptionDelegate>();
        private static readonly Dictionary<string, Func<LocalizedError, string>> Formatters = new Dictionary<string, Func<LocalizedError, string>>(StringComparer.OrdinalIgnoreCase)
        {
            { "G", e => e.ToString() },
            { "T", e => e.Title },
            { "M", e => e.Message },
            { "D", e => e.Details },
        };

        // ReSharper disable once UnusedMember.Local
        private static LocalizedErrorException<T> GenericCreateException<T>(LocalizedError instance) where T : ErrorCategory
        {
            // Casting to the runtime category type lets handlers catch LocalizedErrorException of
            // a specific category.
            return new LocalizedErrorException<T>(instance.Title, instance.Message, instance.Details, (T) instance.CategoryData, instance.InnerError?.CreateException());
        }
    }
}
