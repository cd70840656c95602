/*
 * Attribute for enum or class fields that carries a size in gigabytes, set once in the constructor
 * and read-only afterwards.
 */
using System;

namespace LorviRix.Contract
{
    [AttributeUsage(AttributeTargets.Field)]
    internal class MaxSizeInGbAttribute : Attribute
    {
        public uint SizeInGb { get; private set; }

        public MaxSizeInGbAttribute(uint sizeInGb)
        {
            SizeInGb = sizeInGb;
        }
    }
}
