/*
 * Choices for a failed conversion: throw an exception or return a default value.
 */
namespace LorviRix.Services.Win32Registry
{
    public enum ConversionErrorBehavior
    {
        Throw,
        ReturnDefault
    }
}
