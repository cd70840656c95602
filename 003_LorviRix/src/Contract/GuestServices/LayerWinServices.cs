/*
 * Serializable list of Windows service entries. Each entry keeps a name, image path, ObjectName
 * and display name, plus ErrorControl, Type and Start as plain integers.
 */
using System;

namespace LorviRix.Contract.GuestServices
{
    [Serializable]
    public class LayerWinServices
    {
        public LayerWinService[] Services { get; set; }

        public class LayerWinService
        {
            public string Name { get; set; }
            public string ImagePath { get; set; }
            public string ObjectName { get; set; }
            public string DisplayName { get; set; }
            public int ErrorControl { get; set; }
            public int Type { get; set; }
            public int Start { get; set; }
        }
    }
}
