/*
 * Extracts reflection metadata from lambda expressions, so members are named in checked code
 * rather than strings. Each method casts the lambda body to the expected node type, so a lambda of
 * another shape throws InvalidCastException instead of returning null.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace LorviRix.Base
{
    public static class ExpressionUtil
    {
        public static PropertyInfo PropertyInfo<TType, T>(Expression<Func<TType, T>> expression)
        {
            // Expects a body like x => x.Name. A field access passes this cast but fails the cast
            // to PropertyInfo.
            var memberExpression = (MemberExpression) expression.Body;
            return (PropertyInfo) memberExpression.Member;
        }

        public static MethodInfo StaticMethodInfo(Expression<Action> expression)
        {
            // The body must be the call itself, for example () => Foo.Bar(). The arguments written
            // in the call are ignored and only the method is returned.
            var methodCallExpression = (MethodCallExpression)expression.Body;

            return methodCallExpression.Method;
        }

        public static MethodInfo MethodInfo<T>(Expression<Action<T>> expression)
        {
            var methodCallExpression = (MethodCallExpression)expression.Body;
            return methodCallExpression.Method;
        }

        public static MethodInfo MethodInfo<TType, T>(Expression<Func<TType, T>> expression)
        {
            var methodCallExpression = (MethodCallExpression)expression.Body;
            return methodCallExpression.Method;
        }

        public static MethodInfo MethodInfo<TType, TArg0, T>(Expression<Func<TType, TArg0, T>> expression)
        {
            var methodCallExpression = (MethodCallExpression)expression.Body;
            return methodCallExpression.Method;
        }

        public static MemberInfo MemberInfo<T>(Expression<Func<T, object>> expr)
        {
            return MemberInfoImpl(expr);
        }

        public static MemberInfo MemberInfo(Expression<Func<object>> expr)
        {
            return MemberInfoImpl(expr);
        }

        /// <summary>
        /// Both public overloads end here, whether or not the lambda has a parameter.
        /// </summary>
        private static MemberInfo MemberInfoImpl(LambdaExpression expr)
        {
            // A value-type member returned as object is wrapped in a Convert node, so x => x.Count
            // becomes Convert(x.Count). The wrapper is removed before reading the member.
            var uex = expr.Body as UnaryExpression;
            var body = (MemberExpression)(uex != null ? uex.Operand : expr.Body);
            return body.Member;
        }
    }
}
