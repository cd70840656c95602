/*
 * WCF contract whose single HTTP GET fetches the latest upgrade information, passing myVersion as
 * the MyVersion query parameter.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace LorviRix.MotherShipApi
{
    [ServiceContract]
    public interface IMotherShip
    {
        [OperationContract]
        [WebGet(UriTemplate = "upgrades/latest?MyVersion={myVersion}")]
        UpgradeInfo GetLatestUpgradeInfo(string myVersion);
    }
}
