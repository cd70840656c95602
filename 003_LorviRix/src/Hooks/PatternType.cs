/*
 * Says whether a pattern selects items to include or to exclude.
 */
namespace LorviRix.Hooks
{
    public enum PatternType
    {
        Include,
        Exclude
    }
}
