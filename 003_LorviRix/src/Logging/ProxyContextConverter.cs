/*
 * Writes a per-thread context string, set through the static Context property, into log4net
 * patterns. Writes "NOCONTEXT" when the current thread has none.
 */
using System.IO;
using log4net.Util;

namespace LorviRix.Logging
{
    public class ProxyContextConverter : PatternConverter
    {
        [System.ThreadStatic]
        private static string _context;

        public static string Context
        {
            get
            {
                return _context;
            }
            set
            {
                _context = value;
            }
        }

        protected override void Convert(TextWriter writer, object state)
        {
            writer.Write("{0}", Context ?? "NOCONTEXT");
        }

    }
}
