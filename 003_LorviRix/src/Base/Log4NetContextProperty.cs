/*
 * Log property whose text comes from the delegate on every ToString. When log4net fixes an event's
 * properties, GetFixedObject captures that text at that moment.
 */
using System;
using log4net.Core;

namespace LorviRix.Base
{
    public class Log4NetContextProperty : IFixingRequired
    {
        public Log4NetContextProperty(Func<string> getValue)
        {
            _getValue = getValue;
        }
        public override string ToString()
        {
            return _getValue();
        }
        public object GetFixedObject()
        {
            return ToString();
        }

        private readonly Func<string> _getValue;
    }
}
