namespace LorviRix.Contract
{
    public enum SessionChangeType
    {
        // Do not change the order of these numbers.  They are specified in the Windows headers.
        UserLogin = 1,
        /// <summary>
        /// These numbers must match the Windows headers, so they must not change.
        /// </summary>
        UserLogout = 2,
        UserConnect = 3,
    }
}
