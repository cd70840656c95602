/*
 * An EventArgs subclass carrying a single settable payload of any type.
 */
using System;

namespace LorviRix.Base
{
    public class EventArgs<TPayload> : EventArgs
    {
        public TPayload Payload { get; set; }
    }
}
