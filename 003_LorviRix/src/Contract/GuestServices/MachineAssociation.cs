/*
 * Pairs a SID with a machine name wildcard; MachineAssociationFile carries a list of these pairs
 * as a guest file.
 */
using System;
using System.Collections.Generic;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class MachineAssociation
    {
        public string Sid { get; set; }
        public string NameWildcard { get; set; }
    }

    [Serializable]
    public class MachineAssociationFile : GuestFileBase
    {
        public List<MachineAssociation> MachineAssociations { get; set; }
    }
}
