/*
 * Holds a title, message and detail for an error, and ToString prints all three as labelled parts.
 */
using System.Resources;

namespace LorviRix.ResourceManagement.Interfaces
{
    public class ErrorStrings
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string Detail { get; set; }

        public override string ToString()
        {
            return string.Format("Title: {0}, Message: {1}, Detail: {2}", Title, Message, Detail);
        }

    }
}
