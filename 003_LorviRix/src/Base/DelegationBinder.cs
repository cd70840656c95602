/*
 * A reflection binder whose only working member is SelectMethod, which picks one method from
 * candidates by checking each requested parameter type against each candidate parameter, honoring
 * ref, in and out direction. Candidates are first filtered by parameter count and per-parameter
 * compatibility through IsCompatible. When several survive, an exact type match on every parameter
 * breaks the tie. Every other Binder member throws NotSupportedException, so callers must use this
 * binder only for method selection.
 */
using System;
using System.Reflection;
using System.Globalization;
using System.Linq;

namespace LorviRix.Base
{
    public class DelegationBinder : Binder
    {
        public override MethodBase BindToMethod(BindingFlags bindingAttr, MethodBase[] match, ref object[] args, ParameterModifier[] modifiers, CultureInfo culture, string[] names, out object state)
        {
            throw new NotSupportedException();
        }

        public override FieldInfo BindToField(BindingFlags bindingAttr, FieldInfo[] match, object value, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override MethodBase SelectMethod(BindingFlags bindingAttr, MethodBase[] match, Type[] types, ParameterModifier[] modifiers)
        {
            // A candidate survives only if it has exactly as many parameters as requested types
            // and every pair passes IsCompatible.
            var compatibleMethods = match
                .Select(m => new { m, @params = m.GetParameters() })
                .Where(a => a.@params.Length == types.Length
                    && types.Zip(a.@params, IsCompatible).All(x => x))
                .Select(a => a.m)
                .ToList();
            // Zero compatible candidates yields null and one yields that method, so a null return
            // means no match rather than an error.
            if (compatibleMethods.Count <= 1)
            {
                return compatibleMethods.FirstOrDefault();
            }

            // Exact means each requested type equals the declared parameter type, so derived or
            // base types no longer count.
            var exactMatchedMethod = compatibleMethods
                .Where(m => types.Zip(m.GetParameters(), (t, p) => t == p.ParameterType).All(x => x))
                .ToList();
            if (exactMatchedMethod.Count == 1)
            {
                return exactMatchedMethod.FirstOrDefault();
            }

            // Reached when several compatible candidates have no exact match, or more than one.
            throw new AmbiguousMatchException();
        }

        public override PropertyInfo SelectProperty(BindingFlags bindingAttr, PropertyInfo[] match, Type returnType, Type[] indexes, ParameterModifier[] modifiers)
        {
            throw new NotSupportedException();
        }

        public override object ChangeType(object value, Type type, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override void ReorderArgumentArray(ref object[] args, object state)
        {
            throw new NotSupportedException();
        }

        private bool IsCompatible(Type delegateType, ParameterInfo implParam)
        {
            // For a by-value type, or a by-ref one whose parameter is not marked out-only, the
            // value flows into the method.
            bool delegateInCondition = !delegateType.IsByRef || (implParam.Attributes & (ParameterAttributes.In | ParameterAttributes.Out)) != ParameterAttributes.Out;
            bool delegateOutCondition = delegateType.IsByRef && (implParam.Attributes & (ParameterAttributes.In | ParameterAttributes.Out)) != ParameterAttributes.In;

            // Inbound flow needs the parameter type to accept the requested type, and outbound
            // flow needs the reverse. For example, a by-ref type against an out-only parameter
            // skips the inbound check and requires only that the requested type accept the
            // parameter type.
            return (!delegateInCondition || implParam.ParameterType.IsAssignableFrom(delegateType))
                && (!delegateOutCondition || delegateType.IsAssignableFrom(implParam.ParameterType));
        }
    }
}
