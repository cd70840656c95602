/*
 * Marks properties whose JSON values go through the encryption converter.
 */
using System;

namespace LorviRix.Security.Serialization
{
    [AttributeUsage(AttributeTargets.Property)]
    public class EncryptedAttribute : Attribute
    {
    }
}
