/*
 * Resolves argument names made of W and digits, in either case, as ids in the WorkTicketResStrings
 * resources when ResourceFormatter formats a string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using LorviRix.Resources;

namespace LorviRix.ResourceManagement
{
    [ExcludeFromCodeCoverage]
    public class WorkTicketResStringsResourceConverter : ResourceConverter
    {
        public WorkTicketResStringsResourceConverter () : base ('W')
        {
        }

        protected override string ResourceManagerName
        {
            get { return typeof (WorkTicketResStrings).Name; }
        }

        protected override internal ResourceManager ResourceManager
        {
            get { return WorkTicketResStrings.ResourceManager; }
        }
    }
}
