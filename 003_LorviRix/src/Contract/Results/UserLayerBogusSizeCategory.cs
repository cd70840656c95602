/*
 * Extends the user layer error category with specified, minimum and maximum sizes as strings.
 * These are tagged as message arguments 1, 2 and 3, numbered from 1 rather than 0.
 */
using LorviRix.Contract.Attributes;
using System;
using System.Runtime.Serialization;

namespace LorviRix.Contract.Results
{
    [Serializable, DataContract]
    public class UserLayerBogusSizeCategory : UserLayerErrorCategory
    {
		[DataMember, MessageArgument(1)]
		public string SpecifiedSize { get; set; }

		[DataMember, MessageArgument(2)]
		public string MinimumSize { get; set; }

		[DataMember, MessageArgument(3)]
		public string MaximumSize { get; set; }
    }
}
