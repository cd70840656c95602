using System;

namespace LorviRix.Contract.Attributes
{
    /// <summary>
    /// This attribute marks a property as a message argument with the given index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MessageArgumentAttribute : Attribute
    {
        /// <summary>
        /// The index is fixed once the attribute is built, and being unsigned it can never be
        /// negative.
        /// </summary>
        private readonly uint _index;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageArgumentAttribute"/> class.
        /// </summary>
        /// <param name="index">The index.</param>
        public MessageArgumentAttribute(uint index)
        {
            _index = index;
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public uint Index
        {
            get { return _index; }
        }
    }
}
