/*
 * Exposes the current local time and the current UTC time.
 */
using System;

namespace LorviRix.Interfaces
{
    public interface ITimeService
    {
        DateTime Now { get; }
        DateTime UtcNow { get; }
    }
}
