/*
 * Renders a JSON tree as text with the value of every property whose name contains "password",
 * "pwd" or "secret" in any case replaced by a fixed mask.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace LorviRix.Security
{
    public static class SecurityExtensions
    {
        private static readonly Regex regex = new Regex(@"(?i)password|pwd|secret");
        private const string tokenMask = "******";

        public static string ToMaskedString(this JContainer container)
        {
            // The masking works on a deep clone, so the caller's tree is left unchanged.
            var newContainer = (JContainer)container.DeepClone();
            newContainer.DescendantsAndSelf()
                .OfType<JProperty>()
                .Where(v => regex.IsMatch(v.Name))
                .Select(v => v.Path)
                .ToList()
                .ForEach(x => newContainer.SelectToken(x)?.Replace(tokenMask));

            return newContainer.ToString();
        }
    }
}
