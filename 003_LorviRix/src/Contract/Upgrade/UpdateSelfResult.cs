/*
 * ResultBase extended with a single flag that reports whether an update took place.
 */
using LorviRix.Contract.Results;

namespace LorviRix.Contract.Upgrade
{
    public class UpdateSelfResult : ResultBase
    {
        public bool Updated { get; set; }
    }
}
