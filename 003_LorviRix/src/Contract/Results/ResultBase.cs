using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.Web.Services.Protocols;
using Castle.DynamicProxy;
using log4net;
using LorviRix.Adapters.ioc.Castle.Interceptors.Async;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Contract.Attributes;
using LorviRix.Handlers.Exceptions;
using LorviRix.ResourceManagement;
using LorviRix.Resources;

namespace LorviRix.Contract.Results
{
    /// <summary>
    /// Base class for any result that might be returned to a client
    /// </summary>
    [DataContract, Serializable]
    public class ResultBase : IResult
    {
        /// <summary>
        /// The <see cref="ApplicationError"/>, if any, associated with the result
        /// </summary>
        [DataMember]
        public ApplicationError Error { get; set; }

        /// <summary>
        /// Gets a string representation of the result
        /// </summary>
        public override string ToString()
        {
            // A result without an error prints as an empty string.
            return Error == null ? "" : Error.ToString();
        }
    }
}
