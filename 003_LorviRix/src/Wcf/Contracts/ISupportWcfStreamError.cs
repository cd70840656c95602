/*
 * WCF service contract with one operation, ThrowStreamError, whose declared fault type is
 * GlobalizedError.
 */
using System.ServiceModel;
using LorviRix.Contract.Results;


namespace LorviRix.Wcf.Contracts
{
    [ServiceContract]
    public interface ISupportWcfStreamError
    {
        [OperationContract]
        [FaultContract(typeof(GlobalizedError))]
        void ThrowStreamError();
    }
}
