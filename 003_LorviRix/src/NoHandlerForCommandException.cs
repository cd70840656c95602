/*
 * Exception raised when no command handler is available; it carries the command's runtime type in
 * Type so callers can report which command lacked one.
 */
using System;
using System.Runtime.Serialization;

namespace LorviRix
{
    [Serializable]
    public class NoHandlerForCommandException : Exception
    {
        public Type Type { get; private set; }

        public NoHandlerForCommandException(Type type)
        {
            Type = type;
        }

        protected NoHandlerForCommandException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
