using System.Configuration;

namespace LorviRix.ConfigurationSection
{
	/// <summary>
	/// Elements of the command collection are keyed by the inherited "value" attribute, so each
	/// command needs its own unique value.
	/// </summary>
	public class CustomCommandElement : ItemsToGatherElement, ICustomCommand
	{
		/// <summary>
		/// Gets the command expression to be executed e.g. 'cat /var/log/system.log'
		/// </summary>
		[ConfigurationProperty("command", IsRequired = true)]
		public string Command { get { return (string)this["command"]; } }

		/// <summary>
		/// Gets the arguments, if any, for the specified command
		/// </summary>
		[ConfigurationProperty("args", IsRequired = false)]
		public string Args { get { return (string)this["args"]; } }

		/// <summary>
		/// Gets the output file name for command results
		/// </summary>
		[ConfigurationProperty("outputfile", IsRequired = true)]
		public string OutputFile { get { return (string)this["outputfile"]; } }

		/// <summary>
		/// Gets whether or not the results of this command should be appended to the file named by the
		/// OutputFile property (if it exists) or if the file should be overwritten (the default behavior).
		/// </summary>
		[ConfigurationProperty("appendoutputfile", IsRequired = false, DefaultValue = false)]
		public bool AppendOutputFile { get { return (bool)this["appendoutputfile"]; } }

        /// <summary>
        /// Whether or not to log the command output to the console
        /// </summary>
        [ConfigurationProperty("logoutput", IsRequired = false, DefaultValue = true)]
        public bool LogOutput { get { return (bool)this["logoutput"]; } }
	}
}
