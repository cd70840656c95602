/*
 * Array of layer revisions used for user layer repair. Each revision holds an unsigned id, a name
 * and a revision number, set by its constructor; the properties can also be set later.
 */
using System;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class UserLayerRepairLayerRevisions
    {
        public UserLayerRepairLayerRevision[] LayerRevisions { get; set; }

        public class UserLayerRepairLayerRevision
        {
            public ulong Id { get; set; }
            public string Name { get; set; }
            public int Revision { get; set; }

            public UserLayerRepairLayerRevision(ulong id, string name, int rev)
            {
                Id = id;
                Name = name;
                Revision = rev;
            }
        }

    }
}
