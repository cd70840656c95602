/*
 * Guest file that carries an array of layer descriptions.
 */
using System;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class LayerInfoFile : GuestFileBase
    {
        public LayerInfo[] LayerInfos { get; set; }
    }
}
