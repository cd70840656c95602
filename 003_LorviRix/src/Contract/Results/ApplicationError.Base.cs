using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Exceptions;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// The error a result carries: its category data and, optionally, the error that caused it.
    /// GlobalizedError holds resource ids and LocalizedError holds rendered text.
    /// </summary>
    [DataContract]
    [KnownType(nameof(GetKnownTypes))]
    public abstract class ApplicationError : IApplicationError
    {
        protected ApplicationError()
        {
        }

        protected ApplicationError(ErrorCategory categoryData)
        {
            CategoryData = categoryData;
        }

        [DataMember]
        public ErrorCategory CategoryData { get; set; }

        [DataMember]
        public ApplicationError InnerError { get; set; }

        public ErrorCategory GetCategoryData()
        {
            return CategoryData;
        }

        /// <summary> The exception that carries this error. </summary>
        public ApplicationErrorException CreateException()
        {
            return InternalCreateException();
        }

        /// <summary> Throws the exception that carries this error. </summary>
        public void Throw()
        {
            throw CreateException();
        }

        internal abstract ApplicationErrorException InternalCreateException();

        /// <summary>
        /// The error and category types of this assembly and those that use it, so the serializer knows the
        /// concrete types that stand behind the declared ones.
        /// </summary>
        private static IEnumerable<Type> GetKnownTypes()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && (a == typeof(ApplicationError).Assembly
                            || a.GetReferencedAssemblies().Any(n => n.Name == typeof(ApplicationError).Assembly.GetName().Name)))
                .SelectMany(a =>
                {
                    try { return a.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
                })
                .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition
                            && (typeof(ErrorCategory).IsAssignableFrom(t) || typeof(ApplicationError).IsAssignableFrom(t)));
        }
    }
}
