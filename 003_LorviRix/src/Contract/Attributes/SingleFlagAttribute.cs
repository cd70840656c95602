namespace LorviRix.Contract.Attributes
{
    using System;

    /// <summary>
    /// Use this attribute indcate the corresponding request to entity type should produce a single result.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SingleFlagAttribute : Attribute
    {
        /// <summary>
        /// Use this propety to indicate the request is to produce a single result.
        /// </summary>
        public SingleFlagAttribute(bool isSingle)
        {
            // Set only through the constructor, so the flag cannot change after the attribute is
            // applied to a property.
            this.Value = isSingle;
        }

        /// <summary>
        /// Returns true if a single is returned
        /// </summary>
        public bool Value { get; }
    }
}
