/*
 * Turns a PropertyInfo into a name plus object-typed getter and setter delegates. Callers can then
 * read and write a property of TTarget without knowing its type.
 */
using System;
using System.Reflection;

namespace LorviRix.Base
{
    public class PropertyAsDelegate<TTarget>
    {
        public static PropertyAsDelegate<TTarget> CreateFrom(PropertyInfo propertyInfo)
        {
            // The property type is known only at run time, so the matching
            // PropertyAsStrongDelegate is created by reflection, with propertyInfo passed to its
            // constructor.
            var generator = (IPropertyDelegateGenerator<TTarget>)Activator.CreateInstance(
                typeof(PropertyAsStrongDelegate<,>).MakeGenericType(typeof(TTarget), propertyInfo.PropertyType),
                propertyInfo);
            return new PropertyAsDelegate<TTarget>(
                generator.Name,
                generator.WeaklyTypedGetter,
                generator.WeaklyTypedSetter);
        }

        public readonly string Name;
        public readonly Func<TTarget, object> Getter;
        public readonly Action<TTarget, object> Setter;

        private PropertyAsDelegate(string name
            , Func<TTarget, object> getter
            , Action<TTarget, object> setter
        )
        {
            Name = name;
            Getter = getter;
            Setter = setter;
        }
    }
}
