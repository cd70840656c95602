/*
 * Writes the thread context property "hmnemonic" into log4net patterns. It writes an empty string
 * when the property is missing or when reading it throws.
 */
using System;
using System.IO;
using log4net;
using log4net.Util;

namespace LorviRix.Logging
{
    public class MnemonicConverter : PatternConverter
    {
        protected override void Convert(TextWriter writer, object state)
        {
            var mneomnic = "";
            try
            {
                var result = ThreadContext.Properties["hmnemonic"];

                if (result != null)
                {
                    mneomnic = result.ToString();
                }
            }
            catch (Exception)
            {
            }

            writer.Write("{0}", mneomnic);
        }

    }
}
