using System;

namespace LorviRix.Contract.Attributes
{
    /// <summary>
    /// Used to indicate that a service operation can take longer than usual,
    /// so it should not be Logged as WARN
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class WarnBehaviorAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the warning timout in ms.
        /// </summary>
        public long WarnTimoutMs { get; set; }

        /// <summary>
        /// Gets or sets the behavior options.
        /// </summary>
        public WarnBehaviorOptions BehaviorOptions { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WarnBehaviorAttribute"/> class.
        /// </summary>
        /// <param name="behaviorOption"></param>
        /// <param name="warnAfterMs"></param>
        public WarnBehaviorAttribute(WarnBehaviorOptions behaviorOption, long warnAfterMs = 0)
        {
            // With the default of 0, WarnOverXms warns on any call with a positive elapsed time.
            WarnTimoutMs = warnAfterMs;
            BehaviorOptions = behaviorOption;
        }

        /// <summary>
        /// Gets whether or not the ServiceOperation can throw a WARN
        /// </summary>
        public bool AllowWarn(long elapsedMs)
        {
            // Only WarnOverXms can ever return true; every other option, including
            // AbsoluteSilence, gives false.
            if (BehaviorOptions == WarnBehaviorOptions.AbsoluteSilence)
                return false;

            // The comparison is strict, so a call that takes exactly WarnTimoutMs does not warn.
            if (BehaviorOptions == WarnBehaviorOptions.WarnOverXms && elapsedMs > WarnTimoutMs)
                return true;

            return false;
        }

        /// <summary>
        /// Indicates the operation should be silenced in the logs
        /// </summary>
        public bool NoTracing()
        {
            return (BehaviorOptions == WarnBehaviorOptions.AbsoluteSilence);
        }

        /// <summary>
        /// Displays the <see cref="WarnBehaviorAttribute"/> behavior and warn timeout.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return $"{BehaviorOptions} {WarnTimoutMs}ms";
        }
    }
}
