/*
 * Resolves argument names made of N and digits, in either case, as ids in the NotificationMessages
 * resources when ResourceFormatter formats a string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using LorviRix.Resources;

namespace LorviRix.ResourceManagement
{
    [ExcludeFromCodeCoverage]
    public class NotificationStringsResourceConverter : ResourceConverter
    {
        public NotificationStringsResourceConverter () : base ('N')
        {
        }

        protected override string ResourceManagerName
        {
            get { return typeof (NotificationMessages).Name; }
        }

        protected override internal ResourceManager ResourceManager
        {
            get { return NotificationMessages.ResourceManager; }
        }
    }
}
