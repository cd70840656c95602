/*
 * Lets an object carry a settable WCF context channel.
 */
using System.ServiceModel;

namespace LorviRix.Contract.Results.Interfaces
{
    public interface IHaveContextChannel
    {
        IContextChannel ContextChannel { get; set; }
    }
}
