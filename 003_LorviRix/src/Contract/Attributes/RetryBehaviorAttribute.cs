using System;

namespace LorviRix.Contract.Attributes
{
    /// <summary>
    /// Used to indicate that an Operation Contract is Idempotent and
    /// Can be retried.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class RetryBehaviorAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RetryBehaviorAttribute"/> class.
        /// </summary>
        /// <param name="retryCount">The retry count.</param>
        /// <param name="callTimeoutSeconds">The call timeout.</param>
        public RetryBehaviorAttribute(int retryCount, double callTimeoutSeconds)
        {
            // The timeout is given in seconds because attribute arguments must be compile-time
            // constants and TimeSpan cannot be one; for example 2.5 becomes 00:00:02.5.
            RetryCount = retryCount;
            CallTimeout = TimeSpan.FromSeconds(callTimeoutSeconds);
        }

        /// <summary>
        /// Gets the retry count.
        /// </summary>
        public int RetryCount { get; private set; }

        /// <summary>
        /// Gets the call timeout.
        /// </summary>
        public TimeSpan CallTimeout { get; private set; }
    }
}
