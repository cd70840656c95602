/*
 * Resolves argument names made of E and digits, in either case, as ids in the ErrorMessageStrings
 * resources when ResourceFormatter formats a string.
 */
using System.Resources;
using LorviRix.Resources;

namespace LorviRix.ResourceManagement
{
    public class ErrorMessageStringsResourceConverter : ResourceConverter
    {
        protected override string ResourceManagerName { get; } = typeof (ErrorMessageStrings).Name;

        public ErrorMessageStringsResourceConverter () : base ('E')
        {
        }

        protected override internal ResourceManager ResourceManager
        {
            get { return ErrorMessageStrings.ResourceManager; }
        }
    }
}
