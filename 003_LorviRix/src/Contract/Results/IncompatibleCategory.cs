/*
 * Error category that carries two resource strings, a message and a default title, tagged as
 * message arguments 0 and 1.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
	[Serializable, DataContract]
	public class IncompatibleCategory : ErrorCategory
	{
		[DataMember, MessageArgument(0)]
		public string MessageResource { get; set; }

		[DataMember, MessageArgument(1)]
		public string DefaultTitleResource { get; set; }
	}
}
