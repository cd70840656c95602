namespace LorviRix.Contract
{
    /// <summary>
    /// An item can be one of these states:
    /// Import:
    /// The item is being modified by a minimaster importing from CloneMe.
    /// Gold:
    /// The item is a gold image.
    /// AppPack:
    /// The item is an app pack.
    /// Normal:
    /// All other items.
    /// </summary>
    public enum MachineState
    {
        /// <summary>
        /// Numbering starts at 1, so a value of zero is not a defined state.
        /// </summary>
        Normal = 1,
        Import,
        Gold,
        AppPack
    }
}
