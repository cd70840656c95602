/*
 * Error category whose serialized data is a list of image names. Message argument 0 is computed
 * from that list rather than stored, for example ["a", "b"] gives "a, b".
 */
using LorviRix.Contract.Attributes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
	/// <summary>
	/// Related to ImageAlreadyInUseException.
	/// </summary>
	[Serializable, DataContract]
	public class ImageInUse : ErrorCategory
	{
		[MessageArgument(0)]
		public string ImageNamesCommaJoined { get { return string.Join(", ", ImageNames); } }

		[DataMember]
		public List<string> ImageNames { get; set; }
	}
}
