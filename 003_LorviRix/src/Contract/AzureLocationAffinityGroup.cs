/*
 * Describes a deployment target that is either a location or an affinity group, sharing an id,
 * name, type tag and list of VM sizes. Each concrete subclass sets Type in its own constructor.
 * The KnownType and XmlInclude attributes on the abstract base let DataContract and XML
 * serializers read and write either subclass through a base-typed reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LorviRix.Contract
{
    [KnownType(typeof(AzureLocation))]
    [KnownType(typeof(AzureAffinityGroup))]
    [DataContract]
    [XmlInclude(typeof(AzureLocation))]
    [XmlInclude(typeof(AzureAffinityGroup))]
    public abstract class AzureLocationAffinityGroup
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public LocationType Type { get; set; }

        [DataMember]
        public List<string> AvailableVmSizes { get; set; }
    }

    [Serializable]
    [DataContract]
    public class AzureLocation : AzureLocationAffinityGroup
    {
        public AzureLocation()
        {
            // Fixed here so the tag always matches the concrete class after construction.
            Type = LocationType.Location;
        }
    }

    [Serializable]
    [DataContract]
    public class AzureAffinityGroup : AzureLocationAffinityGroup
    {
        public AzureAffinityGroup()
        {
            Type = LocationType.AffinityGroup;
        }

        [DataMember]
        public string AssociatedLocation { get; set; }
    }
}
