/*
 * Assigns a share id to a SID and name; ShareId is exposed as ItemId only through
 * IAssignment<long>.
 */
using System;
using LorviRix.Interfaces;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class ShareAssignment : IAssignment<long>
    {
        public string Sid { get; set; }

        public string Name { get; set; }

        public long ShareId { get; set; }

        long IAssignment<long>.ItemId => ShareId;
    }
}
