using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LorviRix.Contract.Commands.Interfaces;

namespace LorviRix.Contract.Commands
{
	/// <summary>
	/// Base class for command objects used to deliver instructions to servers
	/// </summary>
    [DataContract]
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        protected CommandBase()
        {
            // Every instance, including one built for a retry, gets a new id; deserialization sets
            // it from the wire instead.
            CommandId = Guid.NewGuid();
        }

        /// <summary>
        /// Uniquely identifies this command.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Guid CommandId { get; private set; }
    }
}
