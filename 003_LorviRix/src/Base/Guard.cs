using System;

namespace LorviRix.Base
{
    /// <summary>
    /// Argument checks that throw the matching argument exception.
    /// </summary>
    public static class Guard
    {
        public static void ArgumentNotNull(object argument, string name)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
