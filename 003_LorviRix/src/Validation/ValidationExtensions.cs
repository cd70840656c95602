/*
 * FluentValidation rule helpers whose failure messages and display names come from a resource
 * locator. Each rule overload attaches WithResourceMessage, which looks up a message by key, falls
 * back to a text naming the missing key, and formats it per validated object with values taken
 * from that object.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using FluentValidation;
using LorviRix.ResourceManagement.Interfaces;

namespace LorviRix.Validation
{
    public static class ValidationExtensions
    {
        /// <summary>
        /// Uses the Validation_RequiredField message; funcs supply its format arguments from the
        /// validated object.
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> NotEmpty<T, TProperty>(this IRuleBuilder<T, TProperty> rule, IResourceLocator resourceLocator, params Func<T, object>[] funcs)
        {
            return rule.NotEmpty().WithResourceMessage(resourceLocator, "Validation_RequiredField", funcs);
        }

        public static IRuleBuilderOptions<T, string> NotWhitespace<T>(this IRuleBuilder<T, string> rule, bool allowNull = false)
        {
            // With allowNull true a null passes, since s?.Trim() is then null; with allowNull
            // false a null fails; an empty or all-whitespace string fails either way.
            return rule.Must(s => (s != null || allowNull) && s?.Trim() != string.Empty);
        }

        public static IRuleBuilderOptions<T, string> NotWhitespace<T>(this IRuleBuilder<T, string> rule, IResourceLocator resourceLocator)
        {
            // Null and whitespace-only values both fail.
            return rule.Must(s => s != null && s.Trim() != string.Empty).WithResourceMessage(resourceLocator, "");
        }

        public static IRuleBuilderOptions<T, string> IsTrimmed<T>(this IRuleBuilder<T, string> rule, IResourceLocator resourceLocator)
        {
            // Null passes because both sides are null; " a" fails.
            return rule.Must(s => s == s?.Trim()).WithResourceMessage(resourceLocator, "");
        }


        public static IRuleBuilderOptions<T, TProperty> GreaterThan<T, TProperty>(this IRuleBuilder<T, TProperty> rule, TProperty valueToCompare, IResourceLocator resourceLocator) where TProperty : IComparable, IComparable<TProperty>
        {
            return rule.GreaterThan(valueToCompare).WithResourceMessage(resourceLocator, "");
        }

        public static IRuleBuilderOptions<T, TProperty> GreaterThanOrEqualTo<T, TProperty>(this IRuleBuilder<T, TProperty> rule, TProperty valueToCompare, IResourceLocator resourceLocator) where TProperty : IComparable, IComparable<TProperty>
        {
            return rule.GreaterThanOrEqualTo(valueToCompare).WithResourceMessage(resourceLocator, "");
        }


        public static IRuleBuilderOptions<T, TProperty> Between<T, TProperty>(this IRuleBuilder<T, TProperty> rule, TProperty min, TProperty max, IResourceLocator resourceLocator) where TProperty : IComparable, IComparable<TProperty>
        {
            // Two separate rules are added to the same builder; the returned options reach only
            // the lower-bound rule, so options the caller chains on do not apply to the upper
            // bound.
            rule.LessThanOrEqualTo(max).WithResourceMessage(resourceLocator, "");
            return rule.GreaterThanOrEqualTo(min).WithResourceMessage(resourceLocator, "");
        }

        public static IRuleBuilderOptions<T, TProperty> NotNull<T, TProperty>(this IRuleBuilder<T, TProperty> rule, IResourceLocator resourceLocator)
        {
            return rule.NotNull().WithResourceMessage(resourceLocator, "");
        }


        public static IRuleBuilderOptions<T, TProperty> WithResourceMessage<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, IResourceLocator resourceLocator, string messageResourceKey)
        {
            return rule.WithResourceMessage(resourceLocator, messageResourceKey, null);
        }

        public static IRuleBuilderOptions<T, TProperty> WithResourceMessage<T, TProperty>(
            this IRuleBuilderOptions<T, TProperty> rule, IResourceLocator resourceLocator, string messageResourceKey, params Func<T, object>[] funcs)
        {
            var message = resourceLocator.GetString(messageResourceKey);
            if (string.IsNullOrEmpty(message))
            {
                message = "Unable to locate Resource:  " + messageResourceKey;
            }
            // params receives null when null is passed explicitly, as the three-argument overload
            // does, so an empty array is used instead.
            if (funcs == null)
            {
                funcs = new Func<T, object>[0];
            }
            // Formatted each time the rule fails, with funcs evaluated on the failing object; "{0}
            // is required" with x => x.Name shows that object's Name. More placeholders than funcs
            // make string.Format throw.
            rule.WithMessage(t => string.Format(message, funcs.Select(f => f(t)).ToArray()));
            return rule;
        }

        public static IRuleBuilderOptions<T, TProperty> WithMessage<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, string msgFmt, params object[] msgArgs)
        {
            // Formatted once when the rule is built, so every failure gets the same text.
            var msg = string.Format(msgFmt, msgArgs);
            return rule.WithMessage(t => msg);
        }

        public static IRuleBuilderOptions<T, TProperty> WithResourceName<T, TProperty>(this IRuleBuilderOptions<T, TProperty> rule, IResourceLocator resourceLocator, string nameResourceKey)
        {
            var name = resourceLocator.GetString(nameResourceKey);
            if (!string.IsNullOrEmpty(name))
            {
                // Leading and trailing spaces and colons are trimmed, so "Name:" becomes "Name"; a
                // missing resource passes its null or empty value on unchanged.
                name = name.Trim(' ', ':');
            }
            return rule.WithName(name);
        }

    }
}
