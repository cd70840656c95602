/*
 * Plain data holder for one validation failure: the offending property, its message and the
 * attempted value.
 */
namespace LorviRix.Validation
{
    public class PelbenorValidationFailure
    {
        public object AttemptedValue { get; set; }

        public string ErrorMessage { get; set; }

        public string PropertyName { get; set; }
    }
}
