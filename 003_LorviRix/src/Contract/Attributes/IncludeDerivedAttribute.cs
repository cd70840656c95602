using System;
using System.Collections.Generic;
using System.Linq;

namespace LorviRix.Contract.Attributes
{
    /// <summary>
    /// The attribute is used to decorate a property (whose value serializes to a 
    /// data derived from IEnumerable containing polymorphic elements) 
    /// to indicate the serializer should derive the set of 'known' element-derived extended types 
    /// from the objects to serialize. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class IncludeDerivedAttribute : Attribute
    {
    }
}
