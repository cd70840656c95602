using System;
using System.Reflection;
using Castle.Core;
using Castle.Facilities.TypedFactory;
using LorviRix.Validation;

namespace LorviRix.Factories
{
    /// <summary>
    /// Maps a validator factory call to IPelbenorValidator&lt;X&gt;, where X is the generic
    /// argument or, for a non-generic method, the first argument.
    /// </summary>
    public class ValidatorFactorySelector :
        DefaultTypedFactoryComponentSelector
    {
        protected override Type GetComponentType(MethodInfo method, object[] arguments)
        {
            if (!method.IsGenericMethod)
            {
                // A null or non-Type first argument fails inside MakeGenericType.
                return typeof (IPelbenorValidator<>).MakeGenericType(arguments[0] as Type);
            }
            return typeof (IPelbenorValidator<>).MakeGenericType(method.GetGenericArguments()[0]);
        }
    }
}
