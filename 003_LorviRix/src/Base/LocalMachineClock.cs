/*
 * IClock backed by the machine's own clock, giving both local and UTC time.
 */
using System;
using LorviRix.Base.Interfaces;

namespace LorviRix.Base
{
    public class LocalMachineClock
        :
            IClock
    {
        public DateTime GetTime()
        {
            return DateTime.Now;
        }
        public DateTime GetUtcTime()
        {
            return DateTime.UtcNow;
        }
    }
}
