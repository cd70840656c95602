/*
 * For one user, given by SID and name, lists the assigned layers, each as a layer id with a
 * revision number.
 */
using System;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class UserLayerInfo
    {
        public string Sid { get; set; }
        public string Name { get; set; }

        public LayerAssignment[] LayerAssignments { get; set; }

        [Serializable]
        public class LayerAssignment{
            public long LayerId { get; set; }
            public int RevisionNumber { get; set; }
        }
    }
}
