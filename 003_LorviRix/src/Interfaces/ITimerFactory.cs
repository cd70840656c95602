/*
 * Creates a Timer for a callback and releases it later.
 */
using System.Threading;
using LorviRix.Lifecycle;

namespace LorviRix.Interfaces
{
    public interface ITimerFactory : IRelease
    {
        Timer Create(TimerCallback callback);
    }
}
