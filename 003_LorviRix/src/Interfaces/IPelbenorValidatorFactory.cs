/*
 * Creates validators by generic or runtime type and releases them; both Create overloads are
 * obsolete in favour of a holder or the extension.
 */
using System;
using LorviRix.Lifecycle;
using LorviRix.Validation;

namespace LorviRix.Interfaces
{
    public interface IPelbenorValidatorFactory : IRelease
    {
        [Obsolete("use a holder or use the extension.")]
        IPelbenorValidator<T> Create<T>() where T : class;

        [Obsolete("use a holder or use the extension.")]
        IPelbenorValidator Create(Type type);
    }
}
