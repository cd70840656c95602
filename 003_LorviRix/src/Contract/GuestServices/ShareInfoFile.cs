/*
 * Guest file holding a list of shares. The constructor copies the given sequence into a new list,
 * and the parameterless constructor starts with an empty one.
 */
using System;
using System.Collections.Generic;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public  class ShareInfoFile : GuestFileBase
    {
        public List<ShareInfo> Shares { get; private set; }

        public ShareInfoFile(IEnumerable<ShareInfo> shares)
        {
            Shares = new List<ShareInfo>(shares);
        }

        public ShareInfoFile() : this(System.Linq.Enumerable.Empty<ShareInfo>())
        {
        }
    }
}
