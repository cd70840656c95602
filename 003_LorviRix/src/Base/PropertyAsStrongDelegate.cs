/*
 * Binds delegates directly to a property's get and set methods, then adapts them to object-typed
 * forms by closing static helpers over the strong delegates. The static MethodInfo fields point at
 * those helpers for this closed generic type.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace LorviRix.Base
{
    internal class PropertyAsStrongDelegate<TTarget, TProperty> : IPropertyDelegateGenerator<TTarget>
    {
        public PropertyAsStrongDelegate(PropertyInfo propertyInfo)
        {
            Name = propertyInfo.Name;
            // These are open-instance delegates: the TTarget argument becomes the instance the
            // accessor runs on. A property without a public getter or setter yields a null method
            // here, which makes CreateDelegate throw.
            Getter = (Func<TTarget, TProperty>)Delegate.CreateDelegate(
                typeof(Func<TTarget, TProperty>)
                , propertyInfo.GetGetMethod());
            Setter = (Action<TTarget, TProperty>)Delegate.CreateDelegate(
                typeof(Action<TTarget, TProperty>)
                , propertyInfo.GetSetMethod());
        }

        /// <summary>
        /// Binds WeakGetter with the strong getter as its fixed first argument, giving a
        /// Func&lt;TTarget, object&gt;. A new delegate is built on each read of this property.
        /// </summary>
        public Func<TTarget, object> WeaklyTypedGetter => (Func<TTarget, object>)Delegate.CreateDelegate(
            typeof(Func<TTarget, object>)
            , this.Getter
            , WeakGetterMethodInfo);
        public Action<TTarget, object> WeaklyTypedSetter => (Action<TTarget, object>)Delegate.CreateDelegate(
            typeof(Action<TTarget, object>)
            , this.Setter
            , WeakSetterMethodInfo);

        public static object WeakGetter(Func<TTarget, TProperty> getter, TTarget target)
        {
            return getter(target);
        }
        /// <summary>
        /// The cast throws when value is not a TProperty, including null for a non-nullable value
        /// type.
        /// </summary>
        public static void WeakSetter(Action<TTarget, TProperty> setter, TTarget target, object value)
        {
            setter(target, (TProperty)value);
        }

        public readonly Func<TTarget, TProperty> Getter;
        public readonly Action<TTarget, TProperty> Setter;
        public string Name { get; set; }

        /// <summary>
        /// The null and default constants only fill the parameter list of a call to WeakGetter.
        /// ExpressionUtil.StaticMethodInfo takes that lambda and yields the MethodInfo bound in
        /// WeaklyTypedGetter.
        /// </summary>
        private static readonly MethodInfo WeakGetterMethodInfo = ExpressionUtil.StaticMethodInfo(
            Expression.Lambda<Action>(
                Expression.Call(
                    null
                    , typeof(PropertyAsStrongDelegate<TTarget, TProperty>).GetMethod(nameof(WeakGetter))
                    , Expression.Constant(null, typeof(Func<TTarget, TProperty>))
                    , Expression.Constant(default(TTarget), typeof(TTarget))
                )
            )
        );
        private static readonly MethodInfo WeakSetterMethodInfo = ExpressionUtil.StaticMethodInfo(
            Expression.Lambda<Action>(
                Expression.Call(
                    null
                    , typeof(PropertyAsStrongDelegate<TTarget, TProperty>).GetMethod(nameof(WeakSetter))
                    , Expression.Constant(null, typeof(Action<TTarget, TProperty>))
                    , Expression.Constant(default(TTarget), typeof(TTarget))
                    , Expression.Constant(null, typeof(object))
                )
            )
        );
    }
}
