/*
 * Pulls the PropertyInfo out of a lambda such as x => x.Name. It rejects anything that is not a
 * direct property access valid for TSource.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace LorviRix.Base
{
    public static class PropertyReflector
    {
        public static PropertyInfo GetPropertyInfo<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda)
        {
            var type = typeof(TSource);
            // Any body other than a member access, such as a method call or x => x.A + 1, is
            // rejected here.
            var memberExpression = propertyLambda.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException(
                    string.Format(
                        "Expression '{0}' refers to a method, not a property."
                        , propertyLambda.ToString()));
            var propertyInfo = memberExpression.Member as PropertyInfo;
            if (propertyInfo == null)
                throw new ArgumentException(
                    string.Format(
                        "Expression '{0}' refers to a field, not a property."
                        , propertyLambda.ToString()));
            // TSource must be the property's reflected type or a subclass of it, so a chain like x
            // => x.Other.Name that ends on another type is rejected.
            if (propertyInfo.ReflectedType == null ||
                (type != propertyInfo.ReflectedType &&
                 !type.IsSubclassOf(propertyInfo.ReflectedType)))
                throw new ArgumentException(
                    string.Format(
                        "Expresion '{0}' refers to a property that is not from type {1}."
                        , propertyLambda.ToString()
                        , type));
            return propertyInfo;
        }
    }
}
