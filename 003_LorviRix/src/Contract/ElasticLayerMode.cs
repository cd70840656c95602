/*
 * Lists elastic layer modes, each tagged with a Description resource key.
 */
using LorviRix.Base.Attributes;
namespace LorviRix.Contract
{
    public enum ElasticLayerMode
    {
        /// <summary>
        /// Only None is pinned, to 0; the rest number on by position, so Desktop is 1 and
        /// SessionElasticOnly is 6, and inserting a member shifts every later value.
        /// </summary>
        [Description( ResourceKey = "ElasticLayerModeNone" )]
        None = 0,
        [Description( ResourceKey = "ElasticLayerModeDesktop" )]
        Desktop,
        [Description( ResourceKey = "ElasticLayerModeSession" )]
        Session,
        [Description(ResourceKey = "ElasticLayerModeOffice365")]
        Office365,
        [Description(ResourceKey = "ElasticLayerModeSessionOffice365")]
        SessionOffice365,
        [Description(ResourceKey = "ElasticLayerModeSessionFullUser")]
        SessionFullUser,
        [Description( ResourceKey = "ElasticLayerModeSessionElasticOnly")]
        SessionElasticOnly
    }
}
