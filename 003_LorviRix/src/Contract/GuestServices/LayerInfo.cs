/*
 * Serializable description of a layer: id, name, priority, script path, an optional link to an OS
 * layer by id or GUID, an optional compositing phase, and its revisions.
 */
using System;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class LayerInfo
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public long Priority { get; set; }
        
        public string ScriptPath { get; set; }

        public long? OsLayerId { get; set; }

        public Guid? OsLayerGuid { get; set; }
        
        public CompositingPhase? CompositingPhase { get; set; }

        public LayerRevisionInfo[] RevisionInfos { get; set; }

        /// <summary>
        /// One revision of the layer: an id, a file name and a revision number.
        /// </summary>
        public class LayerRevisionInfo
        {
            public long Id { get; set; }
            public string FileName { get; set; }
            public int Revision { get; set; }
        }
    }
}
