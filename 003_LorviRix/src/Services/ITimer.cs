/*
 * Contract for a timer that can be started and stopped.
 */
namespace LorviRix.Services
{
    public interface ITimer
    {
        void Start();
        void Stop();
    }
}
