using System;

namespace LorviRix.Contract.Attributes
{
    /// <summary>
    /// Attribute to control object logging
    /// </summary>
    public class LogAttribute : Attribute
    {
        /// <summary>
        /// Defines if an object should show up in logs for troubleshooting
        /// </summary>
        public bool ShouldLog { get; set; }

        /// <summary>
        /// Used to define the order in which object should appear in logs.
        /// </summary>
        public int DisplayOrder { get; set; }
        
        /// <summary>
        /// Used to define a title to display in place of the property name in logs.
        /// </summary>
        public string Heading { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public LogAttribute() : this(true)
        {
            // Attributes made with the default constructor sort last; the bool constructor leaves
            // DisplayOrder at 0, which puts them first.
            DisplayOrder = int.MaxValue;
        }

        /// <summary>
        /// Defines if an object should show up in logs for troubleshooting
        /// </summary>
        /// <param name="shouldLog"></param>
        public LogAttribute(bool shouldLog)
        {
            // Setting only ShouldLog leaves DisplayOrder at 0 and Heading at null.
            ShouldLog = shouldLog;
        }
    }
}
