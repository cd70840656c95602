using System.Threading;

namespace LorviRix.Interfaces
{
    public interface IWaitHandleService
    {
        /// <summary>
        /// This method will always wait for ALL provided handles to be signaled.
        /// So, ignore the infinite warning!
        /// </summary>
        /// <param name="handles"></param>
        /// <returns></returns>
        bool WaitAll(WaitHandle[] handles);
    }
}
