/*
 * Lets an object carry a settable WCF endpoint address.
 */
using System.ServiceModel;
using FluentValidation.Results;
using LorviRix.Resources;

namespace LorviRix.Contract.Results.Interfaces
{
    public interface IHaveEndpointAddress
    {
        EndpointAddress EndpointAddress { get; set; }
    }
}
